using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GenUtil.Util.OO;
using AppError = Utility.Standard.Util.AppError;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>
        /// Sets the lang attribute of the page's html element from the user's language ("fr" for
        /// French, else "en"). Takes the element as an HtmlControl: Mono's System.Web has no
        /// HtmlElement (the web app supplies one).
        /// </summary>
        public static void setLangAttribute(HtmlControl html)
        {
            html.Attributes["lang"] = StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH) ? "fr" : "en";
        }

        /// <summary>
        /// Writes the script references of the application type's pages (the "O/O" ones) into the
        /// page head.
        /// </summary>
        public static void setJavaScriptReference(Literal literal, string applicationType)
        {
            literal.Text = "<script type=\"text/javascript\" src=\"" + ODOWSettings.PermitUrl + "/OpenFiles/Scripts/jquery.min.js\"></script>"
                + "<script type=\"text/javascript\" src=\"" + ODOWSettings.PermitUrl + "/OpenFiles/Scripts/permit.js\"></script>";
        }

        /// <summary>
        /// Writes the script that runs at the bottom of the application type's pages.
        /// </summary>
        public static void setJavaScriptAtBottomOfPage(Literal literal, string applicationType)
        {
            literal.Text = "<script type=\"text/javascript\">if (typeof applyStyle === 'function') { applyStyle(); }</script>";
        }

        /// <summary>
        /// The errors among appErrors (entries marked as errors); null when there are none.
        /// </summary>
        public static AppErrors extractErrors(AppErrors appErrors)
        {
            return select(appErrors, error => error.IsError);
        }

        /// <summary>
        /// The messages among appErrors (entries not marked as errors); null when there are none.
        /// </summary>
        public static AppErrors extractMessages(AppErrors appErrors)
        {
            return select(appErrors, error => !error.IsError);
        }

        /// <summary>
        /// The messages of appErrors, one per line.
        /// </summary>
        public static string extractString(AppErrors appErrors)
        {
            return appErrors == null || appErrors.size() == 0 ? "" : string.Join("<br/>", appErrors.getIrpError().Select(error => error.getMessage()));
        }

        private static AppErrors select(AppErrors appErrors, System.Func<AppError, bool> test)
        {
            if (appErrors == null || appErrors.size() == 0)
            {
                return null;
            }
            AppErrors selected = new AppErrors();
            foreach (AppError error in appErrors.getIrpError().Where(test))
            {
                selected.addAppError(error);
            }
            return selected.size() == 0 ? null : selected;
        }
    }
}
