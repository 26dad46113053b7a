using System;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Util
{
    /// <summary>
    /// Encrypted URL arguments, keyed by the UrlEncryptionKey setting (see UrlCipher, which the permit
    /// web app uses with the same key).
    /// </summary>
    public class ServiceUtil
    {
        private static string Key => Constants.UtilSettings.UrlEncryptionKey;

        public string getWelvidexEncrypted(string text)
        {
            return UrlCipher.encrypt(Key, text);
        }

        /// <exception cref="System.Security.Cryptography.CryptographicException">The text was changed or not made here.</exception>
        public string getWelvidexDecrypted(string text)
        {
            return UrlCipher.decrypt(Key, text);
        }

        /// <summary>The same as getWelvidexEncrypted: its output is URL-safe as it is.</summary>
        public string getWelvidexEncryptionForUrl(string text)
        {
            return getWelvidexEncrypted(text);
        }

        public string getWelvidexDecryptionForUrl(string text)
        {
            return getWelvidexDecrypted(text);
        }

        /// <summary>A new one-time token that identifies a call to an outside service.</summary>
        public string getTokenId()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The MCSToken that hands the signed-in user to the permit web app
        /// (ODOWEnterprise.aspx?MCSToken=…). Format: UrlCipher.encrypt(UrlEncryptionKey,
        /// "&lt;userId&gt;|&lt;UTC ticks when issued&gt;[|&lt;account in hand&gt;]"), e.g. the encryption of
        /// "CLERK1|639011234567890000|100002" (no account part when accountNumber is 0). The permit app's
        /// ServiceUtil.ValidateCommunicationString decrypts it, checks its age and takes the account.
        /// </summary>
        public string getMCSToken(string userId, int accountNumber = 0)
        {
            return getWelvidexEncrypted(userId + "|" + DateTime.UtcNow.Ticks + (accountNumber > 0 ? "|" + accountNumber : ""));
        }
    }
}
