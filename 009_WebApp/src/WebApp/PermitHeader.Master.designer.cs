namespace WebApp
{
    public partial class PermitHeader
    {
        protected global::System.Web.UI.WebControls.Literal ltJSReference;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.WebControls.Label lblMessageToUser;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hfSessionUid;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgProcessing;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.Literal ltPageBottom;
    }
}
