using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The home page (no page named: the "Default" view mode), with the links to the screens and to
    /// the permit web app, and the message pages that other pages redirect to. Both show the
    /// messages the previous page left in the session context, once.
    /// </summary>
    public class GeneralController : BaseController
    {
        public static string ControllerName { get; } = nameof(GeneralController).Replace("Controller", "");

        private readonly ServiceUtil _ServiceUtil;
        private readonly IMvUserQueryService _MvUserQueryService;

        public GeneralController(IHttpContextAccessor httpContextAccessor, ServiceUtil serviceUtil, IMvUserQueryService mvUserQueryService) : base(httpContextAccessor)
        {
            _ServiceUtil = serviceUtil;
            _MvUserQueryService = mvUserQueryService;
        }

        public override ActionResult ProcessRequest(IFormCollection form, DisplayPage displayPage)
        {
            AppErrors messages = webContext.AppErrors.Get();
            switch (displayPage)
            {
                case DisplayPage.Default:
                    webContext.AppErrors.Clear();
                    // The customer in hand (customer search/inquiry, bond details); an outside user's own account when none.
                    int accountNumber = webContext.AccountNumber;
                    if (accountNumber == 0 && StringUtil.equalsIgnoreCase(webContext.UserType, "E"))
                    {
                        accountNumber = _MvUserQueryService.getMvUserDto(webContext.UserId)?.AccountNo ?? 0;
                    }
                    ViewBag.PermitAppLink = Constants.UtilSettings.PermitAppUrl + "/ODOWEnterprise.aspx?MCSToken="
                                            + _ServiceUtil.getMCSToken(webContext.UserId, accountNumber);
                    // A report the previous page delivers by display ("D", e.g. the deposit report), once.
                    if (webContext.DisplayPageInCredential == "D")
                    {
                        ViewBag.ReportLink = Url.Content("~" + Utility.Core.Util.CoreUtil.DocumentPath);
                        ViewBag.ReportTitle = webContext.ReportTitle;
                        webContext.DisplayPageInCredential = string.Empty;
                    }
                    return View("Home", messages);
                case DisplayPage.Message:
                case DisplayPage.GeneralMessage:
                case DisplayPage.ConfirmationPage:
                    webContext.AppErrors.Clear();
                    return View("Message", messages);
                default:
                    return null;
            }
        }
    }
}
