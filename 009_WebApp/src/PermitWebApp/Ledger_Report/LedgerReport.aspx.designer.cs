namespace PermitWebApp.Ledger_Report
{
    public partial class LedgerReport
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;
        protected global::System.Web.UI.WebControls.Panel pnlSearchRenewal;
        protected global::System.Web.UI.WebControls.Label lblReportType;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
        protected global::System.Web.UI.WebControls.Label lblServiceLoc;
        protected global::System.Web.UI.WebControls.DropDownList ddlOfficeID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFromToDate;
        protected global::System.Web.UI.WebControls.Label lblFromDT;
        protected global::System.Web.UI.WebControls.TextBox txtFromDT;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExpDateFltExt;
        protected global::AjaxControlToolkit.CalendarExtender ClExtFromDT;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::AjaxControlToolkit.CalendarExtender ExpDatetxtExpiryTo;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPaymentDate;
        protected global::System.Web.UI.WebControls.Label lblPaymentDT;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender fltePaymentDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected global::System.Web.UI.WebControls.Label lblElecDelType;
        protected global::System.Web.UI.WebControls.DropDownList ddlElecDelType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmail;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnAsterisk;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
        protected global::System.Web.UI.WebControls.Button btnHelp;
    }
}
