// Mono's GridView raises PageIndexChanged only when it is bound through a data source control
// (DataSourceID); .NET raises it for a grid bound to DataSource too, after PageIndexChanging, and
// pages such as UserControl/CommentHistInq.ascx rebind the grid there. Their markup makes the
// grid this one, which under Mono raises PageIndexChanged as .NET does.
using System;
using System.Web.UI.WebControls;

namespace WebApp.MonoCompat
{
    public class PagingGridView : GridView
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        protected override void OnPageIndexChanging(GridViewPageEventArgs e)
        {
            base.OnPageIndexChanging(e);
            if (IsMono && !e.Cancel && !IsBoundUsingDataSourceID)
            {
                PageIndex = e.NewPageIndex;
                OnPageIndexChanged(EventArgs.Empty);
            }
        }
    }
}
