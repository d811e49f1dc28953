/*
 * Encrypts a byte array with AES under the static key and IV and returns the ciphertext.
 */
using System.IO;
using System.Security.Cryptography;

namespace birdcall
{
    /// <summary>
    /// Encrypts registration details with AES under the key and IV fixed in this class.
    /// </summary>
    public class SymetricCrypt
    {
        /// <summary>
        /// 32 bytes, so Aes uses a 256-bit key.
        /// </summary>
        private static readonly byte[] Key =
        {
            0x15, 0xD8, 0x21, 0x2B, 0xcd, 0x64, 0x93, 0x09, 0x79, 0x9f, 0x3E, 0xC7, 0x1b, 0x87, 0x47, 0xd4,
            0xfe, 0x60, 0x8e, 0x0a, 0x03, 0x43, 0xce, 0x75, 0xdd, 0x45, 0x2C, 0xe2, 0x5A, 0x61, 0x8c, 0x3D
        };

        private static readonly byte[] IV =
        {
            0xc4, 0x2b, 0x87, 0x5f, 0x10, 0xe9, 0x3d, 0xa6, 0x72, 0x0b, 0xd8, 0x41, 0x96, 0x2e, 0xfa, 0x63
        };

        public byte[] encode(byte[] data)
        {
            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                // With the Aes defaults (CBC, PKCS7 padding), output is padded up to the next
                // 16-byte block: 20 bytes give 32, and 16 give 32. Disposing the CryptoStream
                // writes that final block, so ToArray must come after this using ends.
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
