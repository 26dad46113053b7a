using System.Web.UI;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The General tab of a permit type version's definition (InquiryPermitDefinitionView): its
    /// properties, by property id.
    /// </summary>
    public partial class PermitDefinitionGeneralView : System.Web.UI.UserControl
    {
        public void fillAllDetails(string permitCd, int permitSeqNbr)
        {
            lblPermitHeader.Text = PermitServiceLayer.Util.PermitServiceUtil.getPageHeader(permitCd, permitSeqNbr);
            gvProperties.DataSource = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(ODOWSettings.BaseJuris, permitCd, permitSeqNbr);
            gvProperties.DataBind();
        }
    }
}
