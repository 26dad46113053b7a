using System;
using GenServiceLayer.Util;
using GenServiceLayer.service;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace WebApp.UserControl
{
    /// <summary>
    /// A supervisor's override of the errors a page lets pass with one: the page gives the errors,
    /// a supervisor (a role of UtilSettings.SupervisorRoles) signs in with user id and password,
    /// and from then on IsAuthenticated is true for the page (kept in view state).
    /// </summary>
    public partial class OverrideAuthenticator : System.Web.UI.UserControl
    {
        public bool IsAuthenticated
        {
            get { return ViewState["IsAuthenticated"] != null && (bool)ViewState["IsAuthenticated"]; }
            private set { ViewState["IsAuthenticated"] = value; }
        }

        /// <summary>
        /// The errors that need the override, listed above the sign-in.
        /// </summary>
        public AppErrors Errors
        {
            set { lblErrors.Text = AppUtil.extractString(value); }
        }

        protected void btnAuthenticate_Click(object sender, EventArgs e)
        {
            string userId = txtUserId.Text.Trim();
            MvUserDto supervisor = GenServiceFactory.getMvUserService().getMvUserDto(userId);
            IsAuthenticated = supervisor != null && Authenticator.ValidateUser(userId, txtPassword.Text)
                && Array.IndexOf(UtilSettings.SupervisorRoles.Split(','), supervisor.UserRole) >= 0;
            lblResult.Text = IsAuthenticated ? "Override accepted." : "The user is not a supervisor or the password is wrong.";
        }
    }
}
