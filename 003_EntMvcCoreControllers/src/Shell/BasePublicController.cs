using System.Security.Claims;
using EntServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Standard.Interface;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Base of the controllers whose pages are open without signing in (carrier self-registration).
    /// The constructor takes what SelfRegistrationController hands it; the public pages that use
    /// these services keep them.
    /// </summary>
    public abstract class BasePublicController : BaseController
    {
        protected BasePublicController(IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService)
            : base(httpContextAccessor)
        {
            UtilSettings = utilSettings;
        }

        /// <summary>The settings the public pages read.</summary>
        protected IUtilSettings UtilSettings { get; }

        /// <summary>
        /// No sign-in needed. A user signed in through the sign-in page (the session context has a
        /// user type) is the request's user by name, as the public pages ask HttpContext.User.
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (!string.IsNullOrEmpty(webContext.UserType))
                context.HttpContext.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, webContext.UserId) }, "SessionContext"));
        }
    }
}
