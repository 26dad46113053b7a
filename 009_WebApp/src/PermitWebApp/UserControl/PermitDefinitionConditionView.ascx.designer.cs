namespace PermitWebApp.UserControl
{
    public partial class PermitDefinitionConditionView
    {
        protected global::System.Web.UI.WebControls.GridView gvConditions;
    }
}
