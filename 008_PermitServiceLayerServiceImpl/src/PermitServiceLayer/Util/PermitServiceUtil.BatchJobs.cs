using GenServiceLayer.Util;

namespace PermitServiceLayer.Util
{
    public static partial class PermitServiceUtil
    {
        /// <summary>
        /// The plain text of a value kept encrypted with the URL-argument cipher (e.g. the session's
        /// UserPass).
        /// </summary>
        public static string GiveDecryptedString(string encrypted)
        {
            return ServiceUtil.getWelvidexDecrypted(encrypted);
        }
    }
}
