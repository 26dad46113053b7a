using System;
using System.Web;
using System.Web.Http;
using GenServiceLayer.service;
using GenUtil.Util;

namespace WebApp
{
    /// <summary>
    /// The permit web app (site/Global.asax).
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            GlobalConfiguration.Configure(PermitWebApp.WebApiConfig.Register);
        }

        /// <summary>
        /// An unhandled exception of a page: logs it for the user's session with the page's URL and
        /// shows it on ErrorPage.aspx (which reads the session's latest log).
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {
            if (Context.Session == null || Request.Path.EndsWith("/ErrorPage.aspx", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            GenServiceFactory.getExceptionLogsService().logException(UtilSettings.SessionContext.getUserId(), Context.Session.SessionID,
                Request.RawUrl, Server.GetLastError());
            Server.ClearError();
            Response.Redirect("~/ErrorPage.aspx");
        }
    }
}
