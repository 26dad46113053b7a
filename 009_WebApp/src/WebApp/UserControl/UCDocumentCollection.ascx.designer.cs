namespace WebApp.UserControl
{
    public partial class UCDocumentCollection
    {
        protected global::System.Web.UI.WebControls.GridView gvDocumentCollection;
        protected global::System.Web.UI.WebControls.Button btnScan;
    }
}
