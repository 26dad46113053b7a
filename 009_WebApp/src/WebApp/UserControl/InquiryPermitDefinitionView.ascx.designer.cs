namespace WebApp.UserControl
{
    public partial class InquiryPermitDefinitionView
    {
        protected global::AjaxControlToolkit.TabContainer MainPnlContainer;
        protected global::AjaxControlToolkit.TabPanel tabPnlGeneral;
        protected global::System.Web.UI.WebControls.Panel pnlGeneral;
        protected global::PermitWebApp.UserControl.PermitDefinitionGeneralView PermitDefinitionGeneralView;
        protected global::AjaxControlToolkit.TabPanel tabPnlFeeLogic;
        protected global::System.Web.UI.WebControls.Panel PnlFeeLogic;
        protected global::PermitWebApp.UserControl.PermitDefinitionFeeLogicView PermitDefinitionFeeLogicView;
        protected global::AjaxControlToolkit.TabPanel tabPnlConditions;
        protected global::System.Web.UI.WebControls.Panel pnlConditions;
        protected global::PermitWebApp.UserControl.PermitDefinitionConditionView PermitDefinitionConditionView;
        protected global::System.Web.UI.WebControls.Panel pnlBackClose;
        protected global::System.Web.UI.WebControls.HiddenField appHistBackBtn;
        protected global::System.Web.UI.WebControls.Button btnHidden;
        protected global::System.Web.UI.WebControls.Button BackBtn;
        protected global::System.Web.UI.WebControls.Button closebtn;
        protected global::System.Web.UI.WebControls.HiddenField hdfTabIndex;
    }
}
