using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Utility.Core.Util;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Base of the Enterprise controllers whose pages need a signed-in user; a request without one
    /// goes to the sign-in page. Every page is reached through the ProcessRequest action,
    /// /{controller}/ProcessRequest/{displayPage}, which hands the posted form and the page to the
    /// controller's ProcessRequest(IFormCollection, DisplayPage).
    /// </summary>
    public abstract class BaseController : Controller
    {
        /// <summary>The session context of the signed-in user.</summary>
        protected WebSessionContext webContext;

        protected BaseController(IHttpContextAccessor httpContextAccessor)
        {
            webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
        }

        /// <summary>True when the page was posted, false when it was opened.</summary>
        protected bool IsPostBack => HttpMethods.IsPost(Request.Method);

        /// <summary>
        /// No page (displayPage left out) is DisplayPage.Default; a name that is not a page, or a
        /// page the controller does not handle, answers 404. A link that carries IrpFunction in its
        /// query (the home page's) selects that function for the screen.
        /// </summary>
        [AcceptVerbs("GET", "POST")]
        [ActionName(ControllerConstants.ProcessRequest)]
        public ActionResult ProcessRequestAction(IFormCollection form, string displayPage, [FromQuery] string irpFunction)
        {
            DisplayPage page = DisplayPage.Default;
            if (displayPage != null && !(Enum.TryParse(displayPage, true, out page) && Enum.IsDefined(page)))
                return NotFound();
            if (irpFunction != null)
                webContext.IrpFunction = irpFunction;
            return ProcessRequest(form, page) ?? NotFound();
        }

        /// <summary>The controller's pages: the result of the page, or null for a page it does not have.</summary>
        [NonAction]
        public virtual ActionResult ProcessRequest(IFormCollection form, DisplayPage displayPage)
        {
            return null;
        }

        /// <summary>Leaves the screen for the home page.</summary>
        protected ActionResult Quit()
        {
            return RedirectToAction(ControllerConstants.ProcessRequest, GeneralController.ControllerName, new { VIEW_MODE = "Default" });
        }

        /// <summary>Shows the errors and messages on the page (see CoreUtil.setModelErrors).</summary>
        protected void SetErrors(AppErrors errors)
        {
            new CoreUtil().setModelErrors(errors, ModelState);
        }

        /// <summary>
        /// Signed in: the sign-in page set the user type (the public self-registration pages put a
        /// user id of their own into an anonymous session, which does not sign it in).
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (string.IsNullOrEmpty(webContext.UserType))
                context.Result = RedirectToAction(ControllerConstants.ProcessRequest, LoginController.ControllerName, new { displayPage = DisplayPage.Login });
        }
    }
}
