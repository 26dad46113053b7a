/*
 * Turns application results into page output. Error lists go into MVC model state, and an action
 * result yields its page name. The DataTables sort request becomes a column name and direction. A
 * report becomes a published address: HTML converts to an Excel sheet, a file is copied into the
 * report folder, or an untitled stored document is kept in the session. ShowOrPrintReport reads
 * the ReportOutputPath setting and writes into the WebSessionContext it is given.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    public class CoreUtil : ICoreUtil
    {
        /// <summary>
        /// Every entry (error, warning or information) goes into the model state under its field
        /// name, or under "" when it has none, so the page's validation summary lists it.
        /// </summary>
        public void setModelErrors(AppErrors errors, ModelStateDictionary modelState)
        {
            // A null or empty error list returns before modelState is used.
            if (errors == null || errors.size() == 0)
                return;
            foreach (AppError error in errors.getIrpError())
                modelState.AddModelError(error.FieldName ?? string.Empty, error.getMessage());
        }

        public void DoWebProLogicForIrpOO(bool isIrp, bool isOO, string modelName, WebSessionContext webContext)
        {
            // The session records modelName as its active side-menu entry; the two flags do not
            // change what is stored.
            webContext.ActiveSideMenu = modelName;
        }

        public string getModelNameFromActionResult(ActionResult result)
        {
            // A ViewResult gives its ViewName, which is null when the view was returned without
            // naming one.
            if (result is ViewResult view)
                return view.ViewName;
            if (result is RedirectToActionResult redirect)
                return redirect.RouteValues?["displayPage"]?.ToString() ?? redirect.ActionName;
            return null;
        }

        public void getSortExpressionsForDataTable(HttpRequest request, JQueryDataTableParamModel param, string[] columns, out string sortExpression, out SortDirection sortDirection)
        {
            // Posted forms are read from the body and other requests from the query string; only
            // the first sort column (index 0) is looked at.
            string column = request.HasFormContentType ? request.Form["iSortCol_0"].ToString() : request.Query["iSortCol_0"].ToString();
            string direction = request.HasFormContentType ? request.Form["sSortDir_0"].ToString() : request.Query["sSortDir_0"].ToString();
            int index;
            // With columns {"Id","Name","Date"}, iSortCol_0 "2" gives "Date"; "5", "-1", "x" or a
            // missing value gives "".
            sortExpression = int.TryParse(column, out index) && index >= 0 && index < columns.Length ? columns[index] : string.Empty;
            // Only "desc", in any case, sorts descending; a missing or other value sorts
            // ascending.
            sortDirection = StringUtil.equalsIgnoreCase(direction, "desc") ? SortDirection.Descending : SortDirection.Ascending;
        }

        /// <summary>The address (under appUrl) that sends the session's ReportPath (ReportController).</summary>
        public const string DocumentPath = "/Report/Document";

        /// <summary>
        /// The reports go to the ReportOutputPath setting's folder, which the app serves under /reports.
        /// A stored document shown without a title (a carrier's upload of a self-registration request)
        /// is not published there: it is kept in the session (ReportPath) and sent at DocumentPath.
        /// </summary>
        public AppErrors ShowOrPrintReport(string report, string title, string mode, string appUrl, out string url, WebSessionContext webContext)
        {
            AppErrors errors = new AppErrors();
            url = string.Empty;
            // An empty title with an existing file goes to the session branch; the file is not
            // copied anywhere.
            if (string.IsNullOrEmpty(title) && File.Exists(report))
            {
                webContext.ReportPath = report;
                webContext.ReportTitle = Path.GetFileName(report);
                // TrimEnd keeps the slash single: appUrl "/app/" gives "/app/Report/Document".
                url = (appUrl ?? string.Empty).TrimEnd('/') + DocumentPath;
                return errors;
            }
            string folder = Constants.Configuration["UtilSettings:ReportOutputPath"];
            Directory.CreateDirectory(folder);
            string name;
            // With title "excel", report holds HTML table markup, not a path.
            if (StringUtil.equalsIgnoreCase(title, "excel"))
            {
                // The user id and a millisecond timestamp keep one user's exports from overwriting
                // each other.
                name = "Report_" + webContext.UserId + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff") + ".xlsx";
                using (XLWorkbook workbook = new XLWorkbook())
                {
                    IXLWorksheet sheet = workbook.Worksheets.Add("Report");
                    int row = 0;
                    // Each <tr> becomes the next sheet row, starting at 1. Singleline lets a row
                    // span lines, and the lazy match stops at the first </tr>.
                    foreach (Match tableRow in Regex.Matches(report ?? string.Empty, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                    {
                        row++;
                        int cell = 0;
                        // Both th and td cells fill columns from 1. Inner tags are stripped,
                        // entities decoded and the text trimmed: "<td><b>A&amp;B</b> </td>" gives
                        // "A&B".
                        foreach (Match tableCell in Regex.Matches(tableRow.Groups[1].Value, "<t[hd][^>]*>(.*?)</t[hd]>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                            sheet.Cell(row, ++cell).Value = WebUtility.HtmlDecode(Regex.Replace(tableCell.Groups[1].Value, "<[^>]+>", string.Empty)).Trim();
                    }
                    workbook.SaveAs(Path.Combine(folder, name));
                }
            }
            else if (File.Exists(report))
            {
                name = Path.GetFileName(report);
                // A file already in the report folder is served in place; otherwise it is copied
                // there, replacing a file of the same name.
                if (!StringUtil.equalsIgnoreCase(Path.GetFullPath(Path.GetDirectoryName(report)), Path.GetFullPath(folder)))
                    File.Copy(report, Path.Combine(folder, name), true);
            }
            else
            {
                // Neither an Excel export nor an existing file: the ENTPAY77 message is returned
                // and url stays "".
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY77"));
                return errors;
            }
            // The name is escaped for the address: "Report 1.pdf" becomes "Report%201.pdf".
            url = (appUrl ?? string.Empty).TrimEnd('/') + "/reports/" + Uri.EscapeDataString(name);
            return errors;
        }
    }
}
