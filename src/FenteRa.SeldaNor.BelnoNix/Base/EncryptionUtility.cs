using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace FenteRa.SeldaNor.Base
{
    public static class EncryptionUtility
    {
        /// <summary>
        /// SHA-256 of the stream from its current position, as lower-case hex (as sha256sum prints it).
        /// </summary>
        public static string GetFileHashFromStreamObject(Stream stream)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in sha.ComputeHash(stream))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
