using PermitServiceLayer.Service;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The Conditions tab of a permit type version's definition (InquiryPermitDefinitionView): the
    /// conditions linked to it.
    /// </summary>
    public partial class PermitDefinitionConditionView : System.Web.UI.UserControl
    {
        public void fillConditionDetails(string permitCd, int permitSeqNbr)
        {
            gvConditions.DataSource = odowServiceLocator.GetSpecialConditionService().getMcsPermitCondLnkDefDto(permitCd, permitSeqNbr);
            gvConditions.DataBind();
        }
    }
}
