namespace WebApp.UserControl
{
    public partial class OverrideAuthenticator
    {
        protected global::System.Web.UI.WebControls.Label lblErrors;
        protected global::System.Web.UI.WebControls.TextBox txtUserId;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Button btnAuthenticate;
        protected global::System.Web.UI.WebControls.Label lblResult;
    }
}
