using System.Configuration;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>
        /// The base jurisdiction of the permits, e.g. "ON" (the same key as ODOWSettings.BaseJuris).
        /// </summary>
        public static string BaseJuris
        {
            get { return ConfigurationManager.AppSettings["BaseJuris"]; }
        }

        /// <summary>
        /// Comma-separated roles (dbo.MV_USER.USER_ROLE) of the service providers, who act for the
        /// accounts that name them as provider; null when unset.
        /// </summary>
        public static string ServiceProviderRole
        {
            get { return ConfigurationManager.AppSettings["ServiceProviderRole"]; }
        }
    }
}
