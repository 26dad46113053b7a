namespace PermitWebApp.UserControl
{
    public partial class PermitDefinitionFeeLogicView
    {
        protected global::System.Web.UI.WebControls.Label lblPermitHeader;
    }
}
