using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace GenServiceLayer.Util
{
    /// <summary>
    /// The help buttons of the pages.
    /// </summary>
    public static class HelpUtil
    {
        /// <summary>
        /// The button opens the help page of the page name in the user's language
        /// (PermitUrl/Help/&lt;page&gt;_&lt;E|F&gt;.html) in a new window.
        /// </summary>
        public static void setHelpLink(Button button, SessionContext context, string page)
        {
            button.OnClientClick = "window.open('" + ODOWSettings.PermitUrl + "/Help/" + page + "_" + context.UserLanguagePref + ".html'); return false;";
        }
    }
}
