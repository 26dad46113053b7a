using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;

namespace EntMvc.Core.Util
{
    /// <summary>
    /// The IRP account pages ("NEW ACCOUNT", "APR") are not part of this application: their way
    /// leads to the message page, which shows what the customer save left in the session.
    /// </summary>
    public class PageControllerForEnterprise : IPageControllerForEnterprise
    {
        private readonly ServiceUtil _ServiceUtil;

        public PageControllerForEnterprise(ServiceUtil serviceUtil)
        {
            _ServiceUtil = serviceUtil;
        }

        public ActionResult redirectToPage(string encryptedPageName, string appType, bool isPopup, bool isNewWindow)
        {
            return new RedirectToActionResult(ControllerConstants.ProcessRequest, "General",
                new { displayPage = ControllerConstants.DisplayPage.Message, page = _ServiceUtil.getWelvidexDecrypted(encryptedPageName) });
        }
    }
}
