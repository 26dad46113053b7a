namespace WebApp
{
    public partial class ODOW_Default
    {
        protected global::System.Web.UI.WebControls.Label MessageLbl;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblConfirmation;
        protected global::System.Web.UI.WebControls.Button btnCont;
        protected global::System.Web.UI.WebControls.Button btnSignOut;
    }
}
