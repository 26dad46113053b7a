using System.Web.UI.WebControls;
using PermitServiceLayer.Util;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The tab menu of the permit-type definition wizard's steps (OdowPermitDefTabAction's tabs):
    /// a link per step's page.
    /// </summary>
    public partial class ODOWPermitDefTab : ATransactTabMenu
    {
        public override void Select(string tab, string irpFunction)
        {
            foreach (HyperLink link in new[] { lnkPermitDefGeneral, lnkPermitDefFeeLogic })
            {
                link.CssClass = link.ID == "lnk" + tab ? "tab-selected" : "tab";
            }
        }

        public override void ShowTab(string tab, bool visible)
        {
            FindControl("lnk" + tab).Visible = visible;
        }
    }
}
