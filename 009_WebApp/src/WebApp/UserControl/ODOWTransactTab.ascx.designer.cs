namespace WebApp.UserControl
{
    public partial class ODOWTransactTab
    {
        protected global::System.Web.UI.WebControls.LinkButton lnkpermit;
        protected global::System.Web.UI.WebControls.LinkButton lnkloaddimension;
        protected global::System.Web.UI.WebControls.LinkButton lnkbilling;
    }
}
