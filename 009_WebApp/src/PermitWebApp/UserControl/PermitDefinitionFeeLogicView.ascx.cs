namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The Fee logic tab of a permit type version's definition (InquiryPermitDefinitionView): which
    /// permit type version it is; the definition's fee rows are not kept in this database yet.
    /// </summary>
    public partial class PermitDefinitionFeeLogicView : System.Web.UI.UserControl
    {
        public void fillFeeLogicDetails(string permitCd, int permitSeqNbr)
        {
            lblPermitHeader.Text = PermitServiceLayer.Util.PermitServiceUtil.getPageHeader(permitCd, permitSeqNbr);
        }
    }
}
