/*
 * Code-behind for a login page that handles authentication through an ASP.NET Login control and
 * tracks failed attempts on the user's profile. The authenticate handler creates a fresh
 * SessionContext, stores it in ODOWSettings, reads the profile's Info item by reflection, and then
 * checks deactivation, the lockout count and the credentials in that order. Success or failure
 * updates the attempt counter and saves the profile. Static helpers wrap Base64 encoding and
 * decoding, and a URL builder rebuilds the current page address from server variables.
 */
using System;
using System.Text;
using GenUtil.Util;
using System.Web;
using System.Web.UI.WebControls;
using GenUtil.Util.NavigationRights;
using System.Web.UI;
using System.Web.Profile;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenServiceLayer.Util;
using System.Reflection;
using System.Data;
using GenUtil.Util.OO;
using GenUtil.ServiceUtil.Criteria;
using PermitServiceLayer.Util;
using PermitGenUtil.login;
using PermitServiceLayer.service;
using PermitGenUtil.Utility;

namespace WebApp
{
    public partial class Login : System.Web.UI.Page
    {
        private static AppLogger logger = new AppLogger(typeof(Login));

        protected void Page_Load(Object sender, EventArgs e)
        {

            // Builds the target by uppercasing the whole EntPath and then replacing the uppercased
            // page name, so "/app/Enterprise.aspx" becomes "/APP/Login.aspx".
            Response.Redirect(UtilSettings.EntPath.ToUpper().Replace("ENTERPRISE.ASPX", "Login.aspx"));

            if (!Page.IsPostBack) {
                logger.debug("Entering in Login.Page_Load()");
                // The Timeout query value arrives encrypted, so the label shows only when it
                // decrypts to "Y".
                if (ServiceUtil.getWelvidexDecrypted(Request.QueryString["Timeout"]) == "Y") {
                    TimeoutLbl.Visible = true;
                }
                MainLogin.Focus();

                Base64Decoder bdecoder = new Base64Decoder();
                logger.debug("Ending of Login.Page_Load()");

            }

        }
        protected void MainLogin_Authenticate(object sender, AuthenticateEventArgs e) {
            logger.debug("Entering in McsLogin.MainLogin_Authenticate");
            SessionContext sessioncontext = new SessionContext();
            // The context is published before any checks so that later code reading
            // ODOWSettings.SessionContext sees this login's settings, including the mobile flag.
            ODOWSettings.SessionContext = sessioncontext;

            if (((CheckBox)MainLogin.FindControl("chkMobile")).Checked)
            {
                sessioncontext.IsMobileView = true;
            }

            ProfileBase tempProfile = ProfileBase.Create(MainLogin.UserName);
            // The profile's Info property is fetched by reflection, so a profile type without that
            // property fails here rather than at compile time.
            ProfileItem profileitem = tempProfile.GetType().GetProperty("Info").GetValue(tempProfile, null) as ProfileItem;

            if(StringUtil.equalsIgnoreCase(profileitem.Status, ODOWConstants.Status.DEACTIVATE))
            {
                e.Authenticated = false;
                MainLogin.FailureText = "Account is deactivated.";
            }
            else if (profileitem.LoginAttemptCount >= 3)
            {
                e.Authenticated = false;
                MainLogin.FailureText = "Your account is locked.";
            }
            else if(Authenticator.ValidateUser(MainLogin.UserName, MainLogin.Password) && Authenticator.VerifyInternalExternal(MainLogin.UserName, profileitem))
            {
                // Only the encrypted form of the password is kept in the session.
                ODOWSettings.SessionContext.UserPass = ServiceUtil.getWelvidexEncrypted(MainLogin.Password);
                e.Authenticated = true;
                ODOWSettings.SessionContext.UserLanguagePref = "E";
                
                // AppApproach is tested before the mobile flag, so "W" wins and leaves an empty
                // destination even when the mobile box is checked.
                if(StringUtil.equalsIgnoreCase(ODOWSettings.SessionContext.AppApproach, "W"))
                   {
                    String strUrl = string.Empty;
                    MainLogin.DestinationPageUrl = strUrl;

                   }
                else if (sessioncontext.IsMobileView)
                {
                    String strUrl = @"~/PermitMobileView/MVPermitMenu.aspx";
                    MainLogin.DestinationPageUrl = strUrl;
                }

                // A successful login clears earlier failures, and Save persists that reset.
                profileitem.LoginAttemptCount = 0;
                tempProfile.GetType().GetMethod(@"Save").Invoke(tempProfile, null);
            }
            else
            {
                e.Authenticated = false;
                profileitem.LoginAttemptCount++;
                MainLogin.FailureText = "Wrong Userid or Password.";

                // Example: a stored count of 2 becomes 3 here, which deactivates the account. A
                // stored count of 1 becomes 2 instead and yields "You have 1 attempts left".
                if (profileitem.LoginAttemptCount >= 3)
                {
                    profileitem.Status = ODOWConstants.Status.DEACTIVATE;
                    MainLogin.FailureText = "Your account is locked.";
                }
                else
                {
                    MainLogin.FailureText += " You have " + (3 - profileitem.LoginAttemptCount) + " attempts left";
                }
                // Saving in both cases persists the new count and any deactivated status.
                tempProfile.GetType().GetMethod(@"Save").Invoke(tempProfile, null);

            }
            logger.debug("Ending in McsLogin.MainLogin_Authenticate");
            
        }

        /// <summary>
        /// Returns the Base64 encoding from Base64Encoder, and returns null for null input.
        /// </summary>
        public static String GiveEncryptedString(String toEncrypt)
        {
            String strResult = null;
            if (toEncrypt != null)
            {
                Base64Encoder encoder = new Base64Encoder();
                StringBuilder encoded = new StringBuilder();
                encoded.Append(encoder.getEncoded(toEncrypt));
                strResult = encoded.ToString();
            }
            return strResult;
        }

        /// <summary>
        /// Reverses GiveEncryptedString through Base64Decoder, and returns null for null input.
        /// </summary>
        public static String GiveDecryptedString(String toDecrypt)
        {
            String strResult = null;
            if (toDecrypt != null)
            {
                char[] data = toDecrypt.ToCharArray();
                Base64Decoder decoder = new Base64Decoder();
                strResult = decoder.GetDecoded(toDecrypt);
            }

            return strResult;
        }

        /// <summary>
        /// Rebuilds the current page address from server variables.
        /// </summary>
        protected String GetDefaultCallingApp()
        {
            string strPort =
                Request.ServerVariables["SERVER_PORT"];
            // Standard ports 80 and 443 are left out, while any other port is appended, as in
            // ":8080".
            if (strPort == null || strPort == "80" || strPort == "443")
                strPort = "";
            else
                strPort = ":" + strPort;

            string protocol =
                Request.ServerVariables["SERVER_PORT_SECURE"];
            if (protocol == null || protocol == "0")
                protocol = "https://";
            else
                protocol = "https://";
            return (protocol + Request.ServerVariables["SERVER_NAME"] +
                strPort + Request.Path);
        }
    }
}
