namespace PermitWebApp.UserControl
{
    public partial class UCPermitSFRuleGroup
    {
        protected global::System.Web.UI.WebControls.GridView gvRuleGroups;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
