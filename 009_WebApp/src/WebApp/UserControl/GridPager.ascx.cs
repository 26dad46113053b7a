/*
 * Pager bar for a GridView found by name beside it. Execute binds a result set, stores paging and
 * sort state in ViewState, and shows the current and total page numbers in two labels. Clicking
 * First, Prev, Next or Last turns those labels into a target page and raises Navigate, leaving the
 * fetch and the next Execute call to the subscriber. Sort and count properties survive postbacks
 * through ViewState and fall back to defaults when unset.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GenUtil.Util.OO;
using GenUtil.Util;
using GenUtil.Exception;

namespace WebApp.UserControl
{
    public partial class GridPager : System.Web.UI.UserControl
    {
        #region declarations

        private GenUtil.Util.SessionContext context = UtilSettings.SessionContext;
        /// <summary>
        /// Page size used to derive the total page count; Execute divides by it, so 0 makes
        /// decimal.Divide throw DivideByZeroException.
        /// </summary>
        private int _BlockSize = System.Convert.ToInt32(ODOWSettings.BlockSize);
        private string _GridName = "";

        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        public event NavigateDelegate Navigate;
        /// <summary>
        /// navigateTo is the 1-based page the user asked for, or 0 when the command name matches no
        /// case.
        /// </summary>
        public delegate void NavigateDelegate(GridPager sender, int navigateTo);

        #region properties
        [System.ComponentModel.Browsable(true)]
        public int BlockSize
        {
            get
            {
                return _BlockSize;
            }

            set
            {
                _BlockSize = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string GridName
        {
            get
            {
                return _GridName;
            }

            set
            {
                _GridName = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string ControlSortExpression
        {
            set
            {
                if (this.ViewState["SortExpression"] != null)
                {
                    this.ViewState["SortExpression"] = value;
                }
                else
                {
                    this.ViewState.Add("SortExpression", value);
                }
            }

            // Returns "" when no sort has been stored yet.
            get
            {
                object o = this.ViewState["SortExpression"];

                string sortExpression = "";

                if (o != null)
                {
                    sortExpression = (string)o;
                }

                return sortExpression;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public SortDirection ControlSortDirection
        {
            // Defaults to Ascending when nothing has been stored yet.
            get
            {
                object o = this.ViewState["SortDirection"];

                SortDirection sortDirection = SortDirection.Ascending;

                if (o != null)
                {
                    sortDirection = (SortDirection)o;
                }

                return sortDirection;
            }
            set
            {
                if (this.ViewState["SortDirection"] != null)
                {
                    this.ViewState["SortDirection"] = value;
                }
                else
                {
                    this.ViewState.Add("SortDirection", value);
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int TotalCount
        {
            // -1 marks a count never set, distinct from a real count of 0.
            get
            {
                int totalCount = -1;

                if (this.ViewState["TotalCount"] != null)
                {
                    totalCount = (int)(this.ViewState["TotalCount"]);
                }

                return totalCount;
            }
            set
            {
                if (this.ViewState["TotalCount"] != null)
                {
                    this.ViewState["TotalCount"] = value;
                }
                else
                {
                    this.ViewState.Add("TotalCount", value);
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int CurrentIndex
        {
            get
            {
                int currentIndex = -1;

                if (this.ViewState["CurrentIndex"] != null)
                {
                    currentIndex = (int)(this.ViewState["CurrentIndex"]);
                }

                return currentIndex;
            }
            set
            {
                if (this.ViewState["CurrentIndex"] != null)
                {
                    this.ViewState["CurrentIndex"] = value;
                }
                else
                {
                    this.ViewState.Add("CurrentIndex", value);
                }
            }
        }

        #endregion

        #region methods

        public void Execute(object result, int totalCount, int currentIndex, SortDirection sortDirection, string sortString)
        {
            // GridName has to name a GridView reachable through Parent.FindControl; any other name
            // leaves gridView null.
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);

            TotalCount = totalCount;
            CurrentIndex = currentIndex;
            ControlSortDirection = sortDirection;
            ControlSortExpression = sortString;

            // The label holds currentIndex as given, and NavigationLink_Click and getCurrentPage
            // read it back as a page number starting at 1, so callers pass the 1-based page.
            CurrentPageLbl.Text = currentIndex.ToString();
            // Example: 45 rows with a block size of 20 give 2.25, shown as 3 pages; exactly 40
            // rows give 2.
            decimal decTotalPages = decimal.Divide(System.Convert.ToDecimal(TotalCount), _BlockSize);
            TotalPagesLbl.Text = decimal.Ceiling(decTotalPages).ToString();

            gridView.DataSource = result;
            gridView.DataBind();

            // Only a total count of 0 hides the navigator; a single partial page still shows it.
            if (decTotalPages == decimal.Zero)
            {
                NavigatorPnl.Visible = false;
            }
            else
            {
                NavigatorPnl.Visible = true;
            }
        }

        #endregion

        /// <summary>
        /// Works from the label texts, which keep their values across postbacks, rather than from
        /// the ViewState properties.
        /// </summary>
        protected void NavigationLink_Click(object sender, CommandEventArgs e)
        {
            int navigateTo = 0;
            var currentPage = GenUtil.Util.StringUtil.ConvertToInt(CurrentPageLbl.Text);
            var totalPages = GenUtil.Util.StringUtil.ConvertToInt(TotalPagesLbl.Text);

            switch (e.CommandName)
            {
                case "First":
                    navigateTo = 1;
                    break;
                case "Last":
                    navigateTo = totalPages;
                    break;
                // Example: on page 3 of 3, Next gives 4, which is clamped back to 3.
                case "Next":
                    currentPage += 1;
                    navigateTo = currentPage > totalPages ? totalPages : currentPage;
                    break;
                // Example: on page 1, Prev gives 0, which is raised back to 1.
                case "Prev":
                    currentPage -= 1;
                    navigateTo = currentPage < 1 ? 1 : currentPage;
                    break;
            }

            // With no subscriber the click changes nothing, because the pager never fetches data
            // itself.
            if (Navigate != null)
            {
                Navigate(this, navigateTo);
            }
        }

        #region methods

        /// <summary>
        /// Any expression not among acolumns after trimToNull falls back to the first column, so
        /// acolumns needs at least one entry. Example: "Foo" against {"Id","Name"} returns "Id".
        /// </summary>
        public string getSortExpressionsForGrid(string sortExpression, string[] acolumns)
        {
            if (!acolumns.Contains(GenUtil.Util.StringUtil.trimToNull(sortExpression)))
            {
                sortExpression = acolumns[0];                 // by default, it will sort by the first column.
            }
            return sortExpression;
        }

        /// <summary>
        /// Gives 1 before the first Execute fills the label; non-numeric text makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        public int getCurrentPage()
        {
            if (string.IsNullOrEmpty(CurrentPageLbl.Text))
            {
                return 1;
            }
            return Convert.ToInt32(CurrentPageLbl.Text);
        }

        #endregion
    }
}
