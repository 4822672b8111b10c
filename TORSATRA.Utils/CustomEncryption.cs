using System;
using System.Security.Cryptography;
using System.Text;

namespace TORSATRA.Utils
{
    public static class CustomEncryption
    {
        /// <summary>
        /// A new random salt for the user's session: random bytes hashed with the user name,
        /// as Base64.
        /// </summary>
        public static string GetRandomSalt(string userName)
        {
            var bytes = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            using (var sha = SHA256.Create())
            {
                var name = Encoding.UTF8.GetBytes(userName ?? string.Empty);
                var input = new byte[bytes.Length + name.Length];
                Buffer.BlockCopy(bytes, 0, input, 0, bytes.Length);
                Buffer.BlockCopy(name, 0, input, bytes.Length, name.Length);
                return Convert.ToBase64String(sha.ComputeHash(input));
            }
        }
    }
}
