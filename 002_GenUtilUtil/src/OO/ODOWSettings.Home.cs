using System.Configuration;
using System.Web;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// Settings of the permit (O/O) screens, read from the appSettings of web.config, and the
    /// session state they share.
    /// </summary>
    public static partial class ODOWSettings
    {
        /// <summary>
        /// The session context of the current HTTP session (the same object as
        /// UtilSettings.SessionContext); setting it replaces it.
        /// </summary>
        public static SessionContext SessionContext
        {
            get { return UtilSettings.SessionContext; }
            set { HttpContext.Current.Session["SessionContext"] = value; }
        }

        public static SessionContext ChildSessionContext
        {
            get { return UtilSettings.ChildSessionContext; }
        }

        /// <summary>
        /// Address of the permit web app, without a trailing '/'.
        /// </summary>
        public static string PermitUrl
        {
            get { return ConfigurationManager.AppSettings["PermitUrl"]; }
        }

        /// <summary>
        /// The jurisdiction whose permit types and definitions are used.
        /// </summary>
        public static string BaseJuris
        {
            get { return ConfigurationManager.AppSettings["BaseJuris"]; }
        }

        /// <summary>
        /// Rows per page of the paged grids (GridPager).
        /// </summary>
        public static int BlockSize
        {
            get { return int.Parse(ConfigurationManager.AppSettings["BlockSize"]); }
        }

        /// <summary>
        /// A message for the user that the home page shows once; kept in the HTTP session.
        /// </summary>
        public static string Status
        {
            get { return (string)HttpContext.Current.Session["ODOWStatus"]; }
            set { HttpContext.Current.Session["ODOWStatus"] = value; }
        }
    }
}
