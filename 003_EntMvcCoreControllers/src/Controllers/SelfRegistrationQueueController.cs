/*
 * Lists the pending self-registration requests (status P) along with any messages left in the
 * session. A post that names a stored request hands it to the self-registration details page
 * through TempData as an encrypted "uid#status" value, which that page reads in the next request.
 */
using System.Collections.Generic;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The staff's queue of pending self-registration requests (only what the
    /// self-registration pages need). Selecting a request opens SelfRegistration's
    /// SelfRegDetailsViewForInquiry with the encrypted "selfRegUid#statusInd" in TempData
    /// "SelectedRecord"; approving or rejecting there comes back here with its messages.
    /// </summary>
    public class SelfRegistrationQueueController : BaseController
    {
        public static string ControllerName { get; } = nameof(SelfRegistrationQueueController).Replace("Controller", "");

        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        private readonly ServiceUtil _ServiceUtil;

        public SelfRegistrationQueueController(IHttpContextAccessor httpContextAccessor, IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService, ServiceUtil serviceUtil)
            : base(httpContextAccessor)
        {
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _ServiceUtil = serviceUtil;
        }

        public override ActionResult ProcessRequest(IFormCollection form, DisplayPage displayPage)
        {
            // Only the queue page or the default page is handled here; any other page returns
            // null.
            if (displayPage != DisplayPage.SelfRegistrationQueue && displayPage != DisplayPage.Default)
                return null;
            // A post without selfRegUid, or one naming no stored request, falls through and lists
            // the queue again.
            if (IsPostBack && StringUtil.isNotBlank(form["selfRegUid"]))
            {
                McsSelfRegistrationDto request = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDto(StringUtil.ConvertToInt(form["selfRegUid"]));
                if (request != null)
                {
                    TempData["SelectedRecord"] = _ServiceUtil.getWelvidexEncrypted(request.SelfRegUid1 + "#" + request.StatusInd);
                    return RedirectToAction(nameof(SelfRegistrationController.SelfRegDetailsViewForInquiry), "SelfRegistration");
                }
            }
            // The messages are read and then cleared so they show once, e.g. after an approval
            // redirects back here.
            AppErrors messages = webContext.AppErrors.Get();
            webContext.AppErrors.Clear();
            ViewBag.Messages = messages;
            List<McsSelfRegistrationDto> pending = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDtosByStatus(BusinessConstants.IConstants.P);
            return View(DisplayPage.SelfRegistrationQueue.ToString(), pending);
        }
    }
}
