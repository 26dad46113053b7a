namespace WebApp
{
    public partial class InquiryMaster
    {
        protected global::System.Web.UI.HtmlControls.HtmlElement html;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal ltJSReference;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.WebControls.Label lblMessageToUser;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hfSessionUid;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.Label lbluxFocusField;
        protected global::System.Web.UI.WebControls.TextBox uxFocusField;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgProcessing;
        protected global::System.Web.UI.WebControls.Panel placeHolderPanel;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.Literal ltPageBottom;
    }
}
