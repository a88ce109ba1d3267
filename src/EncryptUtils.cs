using System;
using System.Security.Cryptography;

namespace SolreZo
{
    /// <summary>
    /// DES 加密工具
    /// </summary>
    public static class EncryptUtils
    {
        /// <summary>
        /// Encrypts the 8-byte plaintext with DES (ECB, no padding) under the 8-byte key and
        /// returns the cipher as 16 upper-case hex digits, the form strToHexByte2 reads back.
        /// </summary>
        public static string myDesEncrypt(byte[] plaintext, byte[] key)
        {
            using (DES des = DES.Create())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                des.Key = key;
                byte[] cipher = des.CreateEncryptor().TransformFinalBlock(plaintext, 0, plaintext.Length);
                return BitConverter.ToString(cipher).Replace("-", "");
            }
        }
    }
}
