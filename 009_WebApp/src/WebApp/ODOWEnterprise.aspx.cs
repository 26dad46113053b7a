/*
 * First page after login. It works out which page the user should land on and emits that as a
 * JavaScript url variable in Literal1. It first writes a userId script directly to the response
 * and sends requests with no referrer to log-off. With an MCSToken it validates the communication
 * string and sets application type, language and culture; a stored IrpFunction may then supply the
 * destination. Otherwise, or to override it, the decoded Show code picks a fixed page, carrying
 * action and pnl where needed.
 */
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenServiceLayer.Util;
using GenServiceLayer.service;

namespace WebApp
{
    //*****************************************
    //   First page after a successful login.
    //*******************************************
    public partial class ODOWEnterprise : System.Web.UI.Page
    {
        //--------------------------------
        //  On Page Load
        //-----------------------------------

        protected void Page_Load(Object sender, EventArgs e)
        {
            // Response.Write output goes ahead of the rendered page markup, so userId and an empty
            // appUrl are defined before anything else on the page.
            String strUserid = "userId='" + ODOWSettings.SessionContext.getUserId() + "';";
            
            strUserid += "appUrl='" + "';";
            
            Response.Write(@"<script type=""text/javascript"">" + strUserid + @"</script>");
            StringBuilder builder = new StringBuilder();
            builder.Append(@"<script type=""text/javascript"">");

            String strDestinationUrl = string.Empty;

            // A missing referrer, such as after history navigation, sends the user to log-off
            // before any destination is worked out.
            if (Request.UrlReferrer == null)
            {
                //Sometimes there is not referring url, eg when we try to use history.go 
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("LogOff"),
                                        false, false, true);
            }

            Base64Decoder bdecoder = new Base64Decoder();
            if (Request.QueryString["MCSToken"] != null)
            {
                SessionContext sessionContext = ServiceUtil.ValidateCommunicationString();
                UtilSettings.SessionContext.ApplicationType = "O/O";
                MvUserDto mvUserDto = GenServiceFactory.getMvUserService().getMvUserDto(sessionContext.UserId);
                UtilSettings.SessionContext.UserLanguagePref = mvUserDto.UserLanguagePreference;
                // An English preference, compared case-insensitively, gives the English culture;
                // any other value, null included, gives French.
                UtilSettings.SessionContext.UserCulture = StringUtil.equalsIgnoreCase(mvUserDto.UserLanguagePreference, Constants.LanguagePreferences.ENGLISH) ? Constants.CulturePreferences.ENGLISH : Constants.CulturePreferences.FRENCH;
                // Formatting culture is fixed to "en" while the UI culture follows the user. The
                // UI culture is read from the context returned by ValidateCommunicationString, not
                // from UtilSettings.SessionContext set just above.
                System.Threading.Thread.CurrentThread.CurrentCulture =
                            new System.Globalization.CultureInfo("en");
                System.Threading.Thread.CurrentThread.CurrentUICulture =
                            new System.Globalization.CultureInfo(sessionContext.getUserCulture());
                if (StringUtil.isNotBlank(UtilSettings.SessionContext.IrpFunction))
                {
                    // With these flags the return value of redirectToPage is kept as the
                    // destination.
                    strDestinationUrl = 
                        PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted(UtilSettings.SessionContext.IrpFunction), 
                        false, true, true);
                }
            }

            String strDecodedShow = ServiceUtil.getWelvidexDecrypted(Request.QueryString["Show"]);
            String strRqAction = Request.QueryString["action"];
            String strRequestPanel = Request.QueryString["pnl"];

            // Replace removes every "~/" in the string, not just the leading one. For example,
            // "~/Permit/X.aspx" becomes "Permit/X.aspx", relative to this page.
            if (strDestinationUrl.StartsWith(@"~/"))
            {
                strDestinationUrl = strDestinationUrl.Replace(@"~/", string.Empty);
            }

            // The default applies only when no destination was found and Show is "M" or empty. The
            // later branches ignore any existing destination: a destination of "A.aspx" with Show
            // "PP" ends as PostPayment.aspx. An unknown code keeps what was found, possibly an
            // empty url.
            if (StringUtil.isBlank(strDestinationUrl)
                && ((strDecodedShow == "M") || (strDecodedShow == string.Empty)))
            {
                strDestinationUrl = @"ODOW_Default.aspx";
            }
            else if (strDecodedShow == "PP")
            {
                strDestinationUrl = @"PostPayment.aspx";
            }
            else if (strDecodedShow == "MB")
            {
                strDestinationUrl = @"Payment" + "/" + @"MonthlyPaymentBilling.aspx";
            }
            else if (strDecodedShow == "T")
            {
                strDestinationUrl = @"TimeOutPage.aspx";
            }

            else if (strDecodedShow == "PC")
            {
                // The action value is URL-encoded so it survives as a single query parameter.
                strDestinationUrl =
                    @"ODPageController.aspx" + @"?action=" + HttpUtility.UrlEncode(strRqAction);
            }
            else if (strDecodedShow == "W")
            {
                // Both action and pnl are URL-encoded into the wizard start-up query string.
                strDestinationUrl =
                    @"Wizard/PWizardStartup.aspx?" + @"action=" +
                    HttpUtility.UrlEncode(strRqAction) + @"&pnl=" + HttpUtility.UrlEncode(strRequestPanel);

            }
            else if (strDecodedShow == "COA")
            {
                strDestinationUrl =
                    @"Account/AccountDetails.aspx";
            }
            

            // The chosen destination, possibly empty, is emitted as a quoted string into Literal1.
            builder.Append(@"var url = '" + strDestinationUrl + @"';");
            builder.Append(@"</script>");
            Literal1.Text = builder.ToString();

        }
    }
}
