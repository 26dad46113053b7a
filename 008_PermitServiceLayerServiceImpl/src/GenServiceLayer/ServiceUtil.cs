using GenUtil.Util;
using UrlCipher = Utility.Standard.Util.UrlCipher;

namespace GenServiceLayer.Util
{
    public partial class ServiceUtil
    {
        /// <summary>
        /// Encrypts a URL argument with the UrlEncryptionKey setting (see UrlCipher).
        /// </summary>
        public static string getWelvidexEncrypted(string text)
        {
            return UrlCipher.encrypt(UtilSettings.UrlEncryptionKey, text);
        }

        /// <summary>
        /// Decrypts what getWelvidexEncrypted made, here or in the Enterprise app; an absent
        /// argument (null or empty) gives an empty text.
        /// </summary>
        public static string getWelvidexDecrypted(string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : UrlCipher.decrypt(UtilSettings.UrlEncryptionKey, text);
        }
    }
}
