using System;
using System.Security.Cryptography;
using System.Text;

namespace Utility.Standard.Util
{
    /// <summary>
    /// The URL-argument encryption shared by the pages and by the two web apps (the Enterprise app's
    /// ServiceUtil and the permit app's ServiceUtil and MCSToken check use this class with the same key
    /// setting). AES-256-CBC over the UTF-8 text with key SHA-256(key setting) and a random IV; the
    /// result is IV + cipher text + HMAC-SHA256 over IV + cipher text (MAC key SHA-256("MAC" + key
    /// setting)), written as URL-safe Base64 without padding.
    /// </summary>
    public static class UrlCipher
    {
        private const int IvLength = 16;
        private const int TagLength = 32;

        public static string encrypt(string key, string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Sha256("" + key);
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                byte[] data = new byte[IvLength + cipher.Length + TagLength];
                Buffer.BlockCopy(aes.IV, 0, data, 0, IvLength);
                Buffer.BlockCopy(cipher, 0, data, IvLength, cipher.Length);
                Buffer.BlockCopy(Tag(key, data, IvLength + cipher.Length), 0, data, IvLength + cipher.Length, TagLength);
                return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        /// <exception cref="CryptographicException">The text was not made by encrypt with this key, or was changed.</exception>
        public static string decrypt(string key, string cipherText)
        {
            byte[] data;
            try
            {
                string base64 = cipherText.Replace('-', '+').Replace('_', '/');
                data = Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
            }
            catch (FormatException e)
            {
                throw new CryptographicException("The text is not an encrypted URL argument.", e);
            }
            int cipherLength = data.Length - IvLength - TagLength;
            if (cipherLength <= 0 || !SameBytes(Tag(key, data, IvLength + cipherLength), data, IvLength + cipherLength))
                throw new CryptographicException("The encrypted URL argument was changed or made with another key.");
            using (Aes aes = Aes.Create())
            {
                aes.Key = Sha256("" + key);
                byte[] iv = new byte[IvLength];
                Buffer.BlockCopy(data, 0, iv, 0, IvLength);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, IvLength, cipherLength));
            }
        }

        private static byte[] Sha256(string text)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
        }

        private static byte[] Tag(string key, byte[] data, int length)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Sha256("MAC" + key)))
                return hmac.ComputeHash(data, 0, length);
        }

        /// <summary>Compares the tag with the bytes at offset in constant time.</summary>
        private static bool SameBytes(byte[] tag, byte[] data, int offset)
        {
            int difference = 0;
            for (int i = 0; i < TagLength; i++)
                difference |= tag[i] ^ data[offset + i];
            return difference == 0;
        }
    }
}
