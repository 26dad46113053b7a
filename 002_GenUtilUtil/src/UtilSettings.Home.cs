using System.Configuration;
using System.Web;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>
        /// The session context of the pop-up (child) windows of the current HTTP session; the first
        /// read in a session creates an empty one.
        /// </summary>
        public static SessionContext ChildSessionContext
        {
            get
            {
                SessionContext context = (SessionContext)HttpContext.Current.Session["ChildSessionContext"];
                if (context == null)
                {
                    context = new SessionContext();
                    HttpContext.Current.Session["ChildSessionContext"] = context;
                }
                return context;
            }
        }

        /// <summary>
        /// Where a stale or missing session leads (the Enterprise sign-in).
        /// </summary>
        public static string TimeOutUrl
        {
            get { return ConfigurationManager.AppSettings["TimeOutUrl"]; }
        }

        /// <summary>
        /// How many minutes an MCSToken from the Enterprise app stays valid.
        /// </summary>
        public static int MCSTokenValidMinutes
        {
            get { return int.Parse(ConfigurationManager.AppSettings["MCSTokenValidMinutes"]); }
        }

        /// <summary>
        /// Address of the credential-printing service, handed to the local printing agent.
        /// </summary>
        public static string CredeintialAssignmentActivityServicePath
        {
            get { return ConfigurationManager.AppSettings["CredeintialAssignmentActivityServicePath"]; }
        }
    }
}
