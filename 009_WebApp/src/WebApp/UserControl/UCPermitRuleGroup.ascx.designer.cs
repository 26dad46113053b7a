namespace WebApp.UserControl
{
    public partial class UCPermitRuleGroup
    {
        protected global::System.Web.UI.WebControls.TextBox txtRuleGroup;
    }
}
