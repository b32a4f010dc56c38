using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace FenteRa.SeldaNor.DortaRen
{
    /// <summary>
    /// Encrypts the credentials kept in seldanor.properties (AES with a 256 bit key). The text is
    /// Base64 of a random IV followed by the cipher text, so the same value encrypts differently
    /// each time.
    /// </summary>
    public static class SecurityUtil
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SeldaNor.DortaRen.SecurityUtil");
        private const string PassPhrase = "SeldaNor properties credential key";

        public static string Encrypt256(string plainText)
        {
            using (Aes aes = CreateAes())
            {
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt256; text that was not written by it throws (FormatException or
        /// CryptographicException).
        /// </summary>
        public static string Decrypt256(string encryptedText)
        {
            byte[] data = Convert.FromBase64String(encryptedText ?? string.Empty);
            using (Aes aes = CreateAes())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length < iv.Length)
                {
                    throw new CryptographicException("Encrypted value is too short");
                }
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.KeySize = 256;
            using (Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(PassPhrase, Salt, 1000))
            {
                aes.Key = keyBytes.GetBytes(32);
            }
            return aes;
        }
    }
}
