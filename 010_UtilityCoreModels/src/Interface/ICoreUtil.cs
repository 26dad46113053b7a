using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace Utility.Core.Interface
{
    /// <summary>Page helpers the controllers are given.</summary>
    public interface ICoreUtil
    {
        /// <summary>Shows the errors and messages on the page through the model state.</summary>
        void setModelErrors(AppErrors errors, ModelStateDictionary modelState);

        /// <summary>Records the page shown (modelName) as the session's active menu entry.</summary>
        void DoWebProLogicForIrpOO(bool isIrp, bool isOO, string modelName, WebSessionContext webContext);

        /// <summary>The name of the page a result shows or redirects to.</summary>
        string getModelNameFromActionResult(ActionResult result);

        /// <summary>The column (one of columns) and order a DataTables grid asks to sort by (iSortCol_0, sSortDir_0).</summary>
        void getSortExpressionsForDataTable(HttpRequest request, JQueryDataTableParamModel param, string[] columns, out string sortExpression, out SortDirection sortDirection);

        /// <summary>
        /// Puts a report where the browser can open it and gives its address in url: a report
        /// file (its path in report), or with title "excel" the HTML table in report as an Excel
        /// workbook. A stored document (full path in report) without a title is kept in the
        /// session (ReportPath) and url is the address under appUrl that sends it.
        /// </summary>
        AppErrors ShowOrPrintReport(string report, string title, string mode, string appUrl, out string url, WebSessionContext webContext);
    }
}
