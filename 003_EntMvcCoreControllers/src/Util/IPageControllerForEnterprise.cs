using Microsoft.AspNetCore.Mvc;

namespace EntMvc.Core.Util
{
    public interface IPageControllerForEnterprise
    {
        /// <summary>The way to an Enterprise page named by its encrypted name (e.g. "NEW ACCOUNT") in an application (e.g. "ENT").</summary>
        ActionResult redirectToPage(string encryptedPageName, string appType, bool isPopup, bool isNewWindow);
    }
}
