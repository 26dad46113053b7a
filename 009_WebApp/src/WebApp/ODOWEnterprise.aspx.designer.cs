namespace WebApp
{
    public partial class ODOWEnterprise
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
