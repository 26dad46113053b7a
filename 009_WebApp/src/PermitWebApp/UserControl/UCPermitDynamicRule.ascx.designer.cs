namespace PermitWebApp.UserControl
{
    public partial class UCPermitDynamicRule
    {
        protected global::System.Web.UI.WebControls.TextBox txtDynamicCode;
    }
}
