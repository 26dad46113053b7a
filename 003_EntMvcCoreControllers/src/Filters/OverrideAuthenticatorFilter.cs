using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Filters;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace EntMvc.Core.Filters
{
    /// <summary>
    /// Puts the override authenticator of the request into RouteData (ControllerConstants.OverrideAuthenticatorVM),
    /// where the pages with overridable errors read it. The errors count as overridden when the
    /// page posts OverrideAuthenticated=true and the signed-in user has one of the roles of
    /// IrpSettings.SuperRoles.
    /// </summary>
    public class OverrideAuthenticatorFilter : IActionFilter
    {
        public void OnActionExecuting(ActionExecutingContext context)
        {
            HttpRequest request = context.HttpContext.Request;
            WebSessionContext webContext = context.HttpContext.Session.GetSessionContext();
            bool requested = request.HasFormContentType && StringUtil.equalsIgnoreCase(request.Form["OverrideAuthenticated"], "true");
            context.RouteData.Values[ControllerConstants.OverrideAuthenticatorVM] = new OverrideAuthenticatorVM
            {
                IsAuthenticated = requested && StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.IrpSettings.SuperRoles.Split(',')),
            };
        }

        public void OnActionExecuted(ActionExecutedContext context)
        {
        }
    }
}
