using System;
using System.Web;
using System.Web.Http;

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
    }
}
