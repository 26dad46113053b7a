using System;
using System.Security.Cryptography;
using System.Text;

namespace GenUtil.Util
{
    /// <summary>
    /// The URL-argument encryption that pages and the two web apps share (ServiceUtil's
    /// getWelvidexEncrypted/Decrypted). AES-256-CBC with PKCS7 padding over the UTF-8 text; the key
    /// is the SHA-256 of the key setting (UTF-8), the IV the first 16 bytes of the SHA-256 of "IV"
    /// plus the key setting; the cipher text is URL-safe Base64 (RFC 4648 §5) without '=' padding.
    /// The same text always gives the same cipher text.
    /// </summary>
    public static class UrlCipher
    {
        public static string encrypt(string key, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (Aes aes = createAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                string base64 = Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
                return base64.TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        public static string decrypt(string key, string cipherText)
        {
            string base64 = cipherText.Replace('-', '+').Replace('_', '/');
            byte[] data = Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
            using (Aes aes = createAes(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes createAes(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                Aes aes = Aes.Create();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                byte[] iv = new byte[16];
                Array.Copy(sha.ComputeHash(Encoding.UTF8.GetBytes("IV" + key)), iv, 16);
                aes.IV = iv;
                return aes;
            }
        }
    }
}
