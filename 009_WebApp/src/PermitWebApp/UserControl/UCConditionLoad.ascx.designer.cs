namespace PermitWebApp.UserControl
{
    public partial class UCConditionLoad
    {
        protected global::System.Web.UI.WebControls.GridView gvConditions;
    }
}
