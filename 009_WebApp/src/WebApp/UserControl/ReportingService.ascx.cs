using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using PermitServiceLayer.Service;

namespace WebApp.UserControl
{
    /// <summary>
    /// The reporting services (service providers) an account has authorized: as now (report uid 0) or
    /// as kept with an account history entry (its PermitReportUID). setFieldColor marks in red the
    /// providers that the earlier entry did not have.
    /// </summary>
    public partial class ReportingService : System.Web.UI.UserControl
    {
        protected GridView gvReportingService;

        private static List<McsPermitSrvcProviderDto> getProviders(int accountNbr, int reportUid)
        {
            McsPermitSrvcProviderService service = odowServiceLocator.getMcsPermitSrvcProviderService();
            return reportUid == 0 ? service.getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr) : service.getMcsPermitSrvcProviderDtosByReportUid(accountNbr, reportUid);
        }

        public void updateGrid(int accountNbr, int reportUid)
        {
            gvReportingService.DataSource = getProviders(accountNbr, reportUid);
            gvReportingService.DataBind();
        }

        public void resetFieldColor()
        {
            foreach (GridViewRow row in gvReportingService.Rows)
            {
                row.ForeColor = Color.Black;
            }
        }

        /// <summary>The grid holds the providers at reportUid (bound by updateGrid); histReportUid is the earlier entry's.</summary>
        public void setFieldColor(int accountNbr, int reportUid, int histReportUid)
        {
            List<int> earlier = getProviders(accountNbr, histReportUid).Select(provider => provider.SrvcPrvdrId).ToList();
            foreach (GridViewRow row in gvReportingService.Rows)
            {
                row.ForeColor = earlier.Contains((int)gvReportingService.DataKeys[row.RowIndex].Value) ? Color.Black : Color.Red;
            }
        }
    }
}
