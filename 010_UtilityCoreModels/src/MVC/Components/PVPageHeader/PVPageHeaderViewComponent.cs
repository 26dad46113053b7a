/*
 * Renders the page heading by passing the PageHeaderModel unchanged to the component's default
 * view.
 */
using Microsoft.AspNetCore.Mvc;
using static Utility.Standard.Util.ControllerConstants;

namespace Utility.Core.MVC.Components.PVPageHeader
{
    /// <summary>The page heading (Views/Shared/Components/PVPageHeader/Default.cshtml).</summary>
    public class PVPageHeaderViewComponent : ViewComponent
    {
        /// <summary>
        /// Equals the class name without its ViewComponent suffix, which is the name ASP.NET Core
        /// invokes the component by.
        /// </summary>
        public const string ComponentName = "PVPageHeader";

        public IViewComponentResult Invoke(DisplayPage displayPage, PageHeaderModel pageHeaderModel, string screenAbrCode)
        {
            return View(pageHeaderModel);
        }
    }
}
