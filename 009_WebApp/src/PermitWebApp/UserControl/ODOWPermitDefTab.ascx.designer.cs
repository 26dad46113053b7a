namespace PermitWebApp.UserControl
{
    public partial class ODOWPermitDefTab
    {
        protected global::System.Web.UI.WebControls.HyperLink lnkPermitDefGeneral;
        protected global::System.Web.UI.WebControls.HyperLink lnkPermitDefFeeLogic;
    }
}
