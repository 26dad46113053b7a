using System;
using System.Web.UI.WebControls;
using PermitServiceLayer.Util;

namespace WebApp.UserControl
{
    /// <summary>
    /// The tab menu of the permit wizard's steps (OdowTabAction's tabs): a link per step; a click
    /// raises TabClick with the tab's name.
    /// </summary>
    public partial class ODOWTransactTab : ATransactTabMenu
    {
        public override void Select(string tab, string irpFunction)
        {
            foreach (LinkButton link in new[] { lnkpermit, lnkloaddimension, lnkbilling })
            {
                link.CssClass = link.CommandName == tab ? "tab-selected" : "tab";
            }
        }

        public override void ShowTab(string tab, bool visible)
        {
            FindControl("lnk" + tab).Visible = visible;
        }

        protected void Tab_Command(object sender, CommandEventArgs e)
        {
            OnTabClick(sender, e.CommandName);
        }
    }
}
