namespace WebApp
{
    public partial class ODOWMasterWithoutUP
    {
        protected global::System.Web.UI.HtmlControls.HtmlElement html;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal ltJSReference;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.WebControls.Label lblMessageToUser;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hfSessionUid;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox uxFocusField;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Menu ODOWMenu;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgProcessing;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.Literal ltPageBottom;
    }
}
