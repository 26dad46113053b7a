namespace WebApp
{
    public partial class ODOWMaster
    {
        protected global::System.Web.UI.HtmlControls.HtmlElement html;

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal ltJSReference;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.WebControls.Label lblMessageToUser;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdCenter;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hfSessionUid;

        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanelWizard;

        protected global::System.Web.UI.WebControls.TextBox uxFocusField;

        protected global::System.Web.UI.WebControls.Panel MenuPnl;

        protected global::System.Web.UI.WebControls.Menu ODOWMenu;

        protected global::PermitWebApp.UserControl.UcAodaMenu mnuAoda;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgProcessing;

        protected global::System.Web.UI.WebControls.Panel placeHolderPanel;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;

        protected global::System.Web.UI.WebControls.Literal ltPageBottom;
    }
}
