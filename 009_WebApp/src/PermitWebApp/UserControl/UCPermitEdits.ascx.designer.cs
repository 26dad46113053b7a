namespace PermitWebApp.UserControl
{
    public partial class UCPermitEdits
    {
        protected global::System.Web.UI.WebControls.GridView gvEdits;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
