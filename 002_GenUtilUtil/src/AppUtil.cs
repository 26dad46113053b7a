using System.Web;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>
        /// "scheme://" for the application's root address: the UrlScheme setting when set, else the
        /// current request's scheme.
        /// </summary>
        public static string getUrlScheme()
        {
            string scheme = UtilSettings.UrlScheme;
            return (string.IsNullOrEmpty(scheme) ? HttpContext.Current.Request.Url.Scheme : scheme) + "://";
        }
    }
}
