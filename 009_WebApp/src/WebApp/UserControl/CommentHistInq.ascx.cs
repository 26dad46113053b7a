/*
 * Shows the change history of one comment in a grid that GridNavigator1 pages and sorts.
 * FillCommentHistDetail stores the comment number in ViewState and runs the first query. The
 * grid's sorting and paging handlers then adjust the navigator and run it again, reading the
 * number back from ViewState on page changes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GenUtil.Util.OO;
using GenServiceLayer.Util;
using GenServiceLayer.Service;
using GenUtil.Util;
using GenUtil.Dto;

namespace WebApp.UserControl
{
    public partial class CommentHistInq : System.Web.UI.UserControl
    {

        #region methods

        /// <summary>
        /// Can gets the comment number and DBA gets the timestamp as a string;
        /// Convert.ToString(DateTime) formats it with the current culture.
        /// </summary>
        public void FillCommentHistDetail(int commentNbr, DateTime histTS)
        {
            this.ViewState["CommentNbr"] = commentNbr;
            this.GridNavigator1.Can = commentNbr;
            this.GridNavigator1.DBA = Convert.ToString(histTS);
            this.GridNavigator1.IsFirstTime = true;
            this.GridNavigator1.Visible = true;
            this.GridNavigator1.Execute();
        }

        #endregion

        protected void grdCommentHist_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Clicking the sorted column again flips its direction; a new column always starts
            // Descending, because both arms of the ternary on the else path give Descending.
            if (this.GridNavigator1.ControlSortExpression == e.SortExpression)
            {
                this.GridNavigator1.ControlSortDirection = this.GridNavigator1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                this.GridNavigator1.ControlSortExpression = e.SortExpression;
                this.GridNavigator1.ControlSortDirection = this.GridNavigator1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Descending;
            }
            this.GridNavigator1.Execute();
        }

        protected void grdCommentHist_PageIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 returns 0 when ViewState holds no comment number.
            int commentNbr = Convert.ToInt32(ViewState["CommentNbr"]);
            this.GridNavigator1.Can = commentNbr;
            this.GridNavigator1.IsFirstTime = true;
            this.GridNavigator1.Visible = true;
            this.GridNavigator1.Execute();
        }

        /// <summary>
        /// GridView raises PageIndexChanging before PageIndexChanged, so the new index is already
        /// set when the navigator re-runs.
        /// </summary>
        protected void grdCommentHist_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.grdCommentHist.PageIndex = e.NewPageIndex;
        }
    }
}
