/*
 * Formats a message and writes it to debug output, which only DEBUG builds keep.
 */
namespace Util
{
    public static class DBG
    {
        public static void Print(string format, params object[] args)
        {
            System.Diagnostics.Debug.WriteLine(string.Format(format, args));
        }
    }
}
