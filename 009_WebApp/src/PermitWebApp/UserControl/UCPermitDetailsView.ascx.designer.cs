namespace PermitWebApp.UserControl
{
    public partial class UCPermitDetailsView
    {
        protected global::System.Web.UI.WebControls.Label lblAccountNo;
        protected global::System.Web.UI.WebControls.Label lblLegalName;
        protected global::System.Web.UI.WebControls.Label lblPermitCode;
        protected global::System.Web.UI.WebControls.Label lblStartDate;
        protected global::System.Web.UI.WebControls.Label lblEndDate;
        protected global::System.Web.UI.WebControls.Label lblNoOfPermits;
        protected global::System.Web.UI.WebControls.Label lblExemptionCode;
        protected global::System.Web.UI.WebControls.Label lblBilingual;
        protected global::System.Web.UI.WebControls.Label lblFarmPlatedVeh;
        protected global::System.Web.UI.WebControls.Label lblComments;
        protected global::System.Web.UI.WebControls.Label lblSpecialFields;
    }
}
