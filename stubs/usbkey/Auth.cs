// STAND-IN for the USB licence key's verification library (a device and a licence check).
// No key can be had here: verify always refuses and leaves check untouched.
namespace usbkey
{
    public static class Auth
    {
        public static bool verify(byte[] serial, ref byte[] check, int length, ref bool flag)
        {
            return false;
        }
    }
}
