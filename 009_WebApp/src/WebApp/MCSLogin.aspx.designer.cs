namespace WebApp
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label TimeoutLbl;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divResults;
        protected global::System.Web.UI.WebControls.Login MainLogin;
    }
}
