using System.Configuration;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>
        /// Address of the document management service's pages (scan, view).
        /// </summary>
        public static string DMSUrl
        {
            get { return ConfigurationManager.AppSettings["DMSUrl"]; }
        }

        /// <summary>
        /// Seconds a request to the document management service stays valid.
        /// </summary>
        public static int RequestTimeOut
        {
            get { return int.Parse(ConfigurationManager.AppSettings["RequestTimeOut"]); }
        }

        /// <summary>
        /// Address of the permit web app, ending with a '/'.
        /// </summary>
        public static string AppUrl
        {
            get { return ConfigurationManager.AppSettings["AppUrl"]; }
        }
    }
}
