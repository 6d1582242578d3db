using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// Encrypts short texts (such as the mix account id) for the trip to the scale client and back.
    /// AES with a key and IV derived from a fixed pass phrase, so text encrypted by one process
    /// decrypts in another. The result is Base64. Null stays null.
    /// </summary>
    public class Cryptographer
    {
        private const string PassPhrase = "LANNERO.Cryptographer";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("LANNERO.Salt");

        public string Encrypt(string value)
        {
            if (value == null)
                return null;
            using (var aes = CreateAlgorithm())
            using (var encryptor = aes.CreateEncryptor())
            {
                var plain = Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// Throws when the value is not the output of Encrypt: FormatException when it is not
        /// Base64, otherwise mostly CryptographicException.
        /// </summary>
        public string Decrypt(string value)
        {
            if (value == null)
                return null;
            using (var aes = CreateAlgorithm())
            using (var decryptor = aes.CreateDecryptor())
            {
                var cipher = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static SymmetricAlgorithm CreateAlgorithm()
        {
            var aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(PassPhrase, Salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
            }
            return aes;
        }
    }
}
