namespace Utility.Standard.Util
{
    public static partial class Constants
    {
        public static partial class UtilSettings
        {
            /// <summary>Key of the URL-argument encryption (<see cref="UrlCipher"/>); the permit app holds the same value.</summary>
            public static string UrlEncryptionKey => Setting("UtilSettings:UrlEncryptionKey");

            /// <summary>Base address of the permit web app, e.g. "http://127.0.0.1:8080".</summary>
            public static string PermitAppUrl => Setting("UtilSettings:PermitAppUrl");
        }
    }
}
