using System.Web.Http;

namespace PermitWebApp
{
    /// <summary>
    /// ASP.NET Web API 2 in the permit web app: the controllers' attribute routes
    /// (Controllers/Api/ApplicationStatusController). Registered from Global.asax.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
        }
    }
}
