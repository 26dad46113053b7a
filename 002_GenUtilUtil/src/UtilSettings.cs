using System.Configuration;
using System.Web;

namespace GenUtil.Util
{
    /// <summary>
    /// Settings read from the appSettings of web.config (app.config outside the web app), and the
    /// session context of the current HTTP session.
    /// </summary>
    public static partial class UtilSettings
    {
        /// <summary>
        /// Folder of the Crystal report templates, ending with a path separator; null when unset.
        /// </summary>
        public static string ReportTemplate
        {
            get { return ConfigurationManager.AppSettings["ReportTemplate"]; }
        }

        /// <summary>
        /// Scheme put in front of the application's root address (AppUtil.getUrlScheme), e.g.
        /// "https" behind a TLS proxy; null when unset.
        /// </summary>
        public static string UrlScheme
        {
            get { return ConfigurationManager.AppSettings["UrlScheme"]; }
        }

        /// <summary>
        /// Key of the URL-argument encryption (ServiceUtil.getWelvidexEncrypted); the Enterprise app
        /// holds the same key.
        /// </summary>
        public static string UrlEncryptionKey
        {
            get { return ConfigurationManager.AppSettings["UrlEncryptionKey"]; }
        }

        /// <summary>
        /// Address of the Enterprise app, where signing off leads.
        /// </summary>
        public static string EntPath
        {
            get { return ConfigurationManager.AppSettings["EntPath"]; }
        }

        /// <summary>
        /// The session context of the current HTTP session; the first read in a session creates an
        /// empty one. Works only while a request is being served.
        /// </summary>
        public static SessionContext SessionContext
        {
            get
            {
                SessionContext context = (SessionContext)HttpContext.Current.Session["SessionContext"];
                if (context == null)
                {
                    context = new SessionContext();
                    HttpContext.Current.Session["SessionContext"] = context;
                }
                return context;
            }
        }
    }
}
