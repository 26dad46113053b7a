/*
 * Execute reads the rows once and keeps them in view state, so later postbacks only re-sort them
 * in memory until IsFirstTime is set again. GridName lives in a plain property, not view state, so
 * the page must set it on every request before calling Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.vo;

namespace WebApp.UserControl
{
    /// <summary>
    /// Fetches the comment history of comment number Can as of the time in DBA and binds it to the
    /// parent's grid named by GridName, sorted by ControlSortExpression/ControlSortDirection; the
    /// grid pages the rows itself.
    /// </summary>
    public partial class GridNavigator : System.Web.UI.UserControl
    {
        public string GridName { get; set; }

        public int Can
        {
            // A missing entry converts to 0, so an unset Can reads as comment number 0.
            get { return Convert.ToInt32(ViewState["Can"]); }
            set { ViewState["Can"] = value; }
        }

        public string DBA
        {
            get { return (string)ViewState["DBA"]; }
            set { ViewState["DBA"] = value; }
        }

        /// <summary>True: the next Execute reads the rows from the database again.</summary>
        public bool IsFirstTime
        {
            // A missing entry converts to false.
            get { return Convert.ToBoolean(ViewState["IsFirstTime"]); }
            set { ViewState["IsFirstTime"] = value; }
        }

        public string ControlSortExpression
        {
            get { return (string)ViewState["SortExpression"] ?? ""; }
            set { ViewState["SortExpression"] = value; }
        }

        public SortDirection ControlSortDirection
        {
            get { return ViewState["SortDirection"] == null ? SortDirection.Ascending : (SortDirection)ViewState["SortDirection"]; }
            set { ViewState["SortDirection"] = value; }
        }

        private List<CommentDtoVO> Rows
        {
            get { return (List<CommentDtoVO>)ViewState["Rows"]; }
            set { ViewState["Rows"] = value; }
        }

        public void Execute()
        {
            if (IsFirstTime || Rows == null)
            {
                // DBA must parse as a date; a null DBA converts to DateTime.MinValue.
                Rows = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentHistVOList(Can, Convert.ToDateTime(DBA));
                IsFirstTime = false;
            }
            IEnumerable<CommentDtoVO> rows = Rows;
            // An empty or unknown sort expression finds no property, so the rows keep their
            // fetched order.
            var property = typeof(CommentDtoVO).GetProperty(ControlSortExpression);
            if (property != null)
            {
                // The sort yields a new sequence, so Rows in view state stays in fetched order;
                // the property's values must be comparable.
                rows = ControlSortDirection == SortDirection.Ascending ? rows.OrderBy(r => property.GetValue(r, null)) : rows.OrderByDescending(r => property.GetValue(r, null));
            }
            // The grid is found among the parent's controls by GridName; a missing grid or a
            // control that is not a GridView fails here.
            GridView grid = (GridView)Parent.FindControl(GridName);
            grid.DataSource = rows.ToList();
            grid.DataBind();
        }
    }
}
