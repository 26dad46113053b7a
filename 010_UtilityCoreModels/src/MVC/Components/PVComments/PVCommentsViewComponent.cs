/*
 * Renders a page's comments block from the given CommentsVM and puts the screen name in ViewBag
 * for the view.
 */
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Comments;
using static Utility.Standard.Util.ControllerConstants;

namespace Utility.Core.MVC.Components.PVComments
{
    /// <summary>The comments section of a page (Views/Shared/Components/PVComments/Default.cshtml); empty without comments.</summary>
    public class PVCommentsViewComponent : ViewComponent
    {
        /// <summary>
        /// Equals the class name without its ViewComponent suffix, which is the name ASP.NET Core
        /// gives the component.
        /// </summary>
        public const string ComponentName = "PVComments";

        public IViewComponentResult Invoke(DisplayPage displayPage, int commentCount, string screenName, CommentsVM commentsVM = null, bool commentVisible = true)
        {
            ViewBag.ScreenName = screenName;
            // A null model becomes an empty CommentsVM, so the view always gets an object.
            return View(commentsVM ?? new CommentsVM());
        }
    }
}
