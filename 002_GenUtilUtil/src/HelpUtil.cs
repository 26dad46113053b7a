using System.Web.UI.WebControls;
using GenUtil.Util.OO;

namespace GenUtil.Util
{
    /// <summary>
    /// The help pages of the permit screens.
    /// </summary>
    public static partial class HelpUtil
    {
        /// <summary>
        /// Makes the button open the screen's help page (Help/en or Help/fr after the user's
        /// language) in a window of its own.
        /// </summary>
        public static void setHelpLink(Button button, SessionContext context, string helpPage)
        {
            string language = StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH) ? "fr" : "en";
            button.OnClientClick = "window.open('" + ODOWSettings.PermitUrl + "/Help/" + language + "/" + helpPage + ".htm','help','resizable=yes,scrollbars=yes'); return false;";
        }
    }
}
