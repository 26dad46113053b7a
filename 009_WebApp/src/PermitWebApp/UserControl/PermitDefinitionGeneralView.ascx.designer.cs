namespace PermitWebApp.UserControl
{
    public partial class PermitDefinitionGeneralView
    {
        protected global::System.Web.UI.WebControls.Label lblPermitHeader;
        protected global::System.Web.UI.WebControls.GridView gvProperties;
    }
}
