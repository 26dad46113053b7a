/*
 * Serves IRP reads. Accounts, supplements, fleets, fleet vehicles and registrants each come from a
 * single SQL query through DaoBase, while the vehicle views of cash-drawer transactions get their
 * rows from MvCashDrDao.searchVehicles. Those vehicle rows follow one path:
 * getTransactionDetailForVehicels copies each row's COLUMNS into an all-string table, formatting
 * each value with text, and can render that table as HTML through toHtml. vehiclesReport sends the
 * same table into the VehicleByGL report and writes a PDF to disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>IRP accounts, supplements, fleets and vehicles; the vehicles of the transactions taken in cash drawers.</summary>
    public class IRPQueryService : DaoBase, IIRPQueryService
    {
        /// <summary>The columns of the vehicle grid and export, in their order.</summary>
        private static readonly string[] COLUMNS = { "Payer_CAN", "SUP_NBR", "INV_NBR", "PAY_DT", "PAY_NAME", "TRANSACTION_DESC", "TRANSACTION_KEY", "VEH_DESC", "VIN", "TRANSACTION_TOTAL", "CASH_DR_USER" };

        private readonly MvCashDrDao _mvCashDrDao;

        public IRPQueryService(MvCashDrDao mvCashDrDao)
        {
            _mvCashDrDao = mvCashDrDao;
        }

        public AccountDto getAccountDto(int can)
        {
            return QueryOne<AccountDto>("SELECT * FROM dbo.IRP_ACCOUNT WHERE ACCOUNT_NBR = @can", "can", can);
        }

        public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicels(DataSet supplements, MvCashDrDto cashDrawer, string language, bool export)
        {
            // Builds a fresh one-table DataSet whose columns are all strings, so every cell is
            // already display text and toHtml can cast it back without checks. The first table of
            // supplements must carry every name in COLUMNS, because row[c] is read by name for
            // each one.
            DataSet details = new DataSet();
            DataTable table = details.Tables.Add();
            foreach (string column in COLUMNS)
                table.Columns.Add(column, typeof(string));
            foreach (DataRow row in supplements.Tables[0].Rows)
                table.Rows.Add(COLUMNS.Select(c => (object)text(row[c])).ToArray());
            // The HTML string is built only when export is true; otherwise the second item is
            // empty, and the AppErrors item is always new.
            return Tuple.Create(details, export ? toHtml(table) : string.Empty, new AppErrors());
        }

        public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicelsForAllUser(DataSet cashDrawers, bool export)
        {
            // Takes the CASH_DR_ID of each row in the first table, and the vehicles of all those
            // drawers are searched together, sorted by drawer id.
            int[] cashDrIds = cashDrawers.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CASH_DR_ID"])).ToArray();
            int totalCount = 0;
            DataSet supplements = _mvCashDrDao.searchVehicles(cashDrIds, -1, "CASH_DR_ID", SortDirection.Ascending, 0, ref totalCount);
            return getTransactionDetailForVehicels(supplements, null, null, export);
        }

        public string getAllsupplementforTransactionInquiry(int cashDrId, ref bool found)
        {
            // A single drawer is wrapped in a one-element array, so both inquiry entry points
            // share vehiclesReport.
            return vehiclesReport(new[] { cashDrId }, ref found);
        }

        public string getAllsupplementforTransactionInquiryForAllUser(DataSet cashDrawers, ref bool found)
        {
            return vehiclesReport(cashDrawers.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CASH_DR_ID"])).ToArray(), ref found);
        }

        /// <summary>The vehicles of the drawers' transactions written to a PDF of the VehicleByGL template.</summary>
        private string vehiclesReport(int[] cashDrIds, ref bool found)
        {
            int totalCount = 0;
            // Here the vehicles are sorted by invoice number rather than by drawer, and they pass
            // through the same string conversion with no HTML.
            DataSet vehicles = getTransactionDetailForVehicels(_mvCashDrDao.searchVehicles(cashDrIds, -1, "INV_NBR", SortDirection.Ascending, 0, ref totalCount), null, null, false).Item1;
            vehicles.Tables[0].TableName = "Vehicle_By_GL";
            // found only reports whether any vehicle row exists; the PDF is still produced and its
            // path returned when there are none.
            found = vehicles.Tables[0].Rows.Count > 0;
            string path = Constants.ReportFolderPath.Enterprise.CashDrawerReportPath;
            System.IO.Directory.CreateDirectory(path);
            // The name carries the time down to milliseconds, day first, in the form
            // VehicleByGL_dd.MM.yyyy.HH.mm.ss.fff.pdf, so two reports made in the same second
            // still get distinct files.
            string fileName = path + "VehicleByGL_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff") + ".pdf";
            Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VehicleByGL, vehicles, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat);
            return fileName;
        }

        /// <summary>
        /// Turns one cell into display text. Dates go through StringUtil.DateToString and decimals
        /// get two places, so 12.5 becomes "12.50" and 3.456 becomes "3.46". DBNull becomes an
        /// empty string, and anything else goes through Convert.ToString.
        /// </summary>
        private static string text(object value)
        {
            if (value is DateTime date)
                return StringUtil.DateToString(date);
            if (value is decimal amount)
                return amount.ToString("0.00");
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        /// <summary>
        /// Writes a bare HTML table with the fixed COLUMNS names as headers and one row per data
        /// row. Cell text is HTML-encoded, so values containing &lt; or &amp; cannot break the
        /// markup.
        /// </summary>
        private static string toHtml(DataTable table)
        {
            StringBuilder html = new StringBuilder("<table><tr>");
            foreach (string column in COLUMNS)
                html.Append("<th>").Append(column).Append("</th>");
            html.Append("</tr>");
            foreach (DataRow row in table.Rows)
            {
                html.Append("<tr>");
                foreach (string column in COLUMNS)
                    html.Append("<td>").Append(WebUtility.HtmlEncode((string)row[column])).Append("</td>");
                html.Append("</tr>");
            }
            return html.Append("</table>").ToString();
        }

        public List<SupplementDto> getSupplementByInvoiceNbrs(List<int> invoiceNbrs)
        {
            // Matches invoices with PostgreSQL's = ANY over the array parameter; a null list is
            // sent as an empty array, which matches no rows.
            return Query<SupplementDto>("SELECT * FROM dbo.MCS_SUPPLEMENT WHERE INVOICE_NBR = ANY(@invoiceNbrs) ORDER BY INVOICE_NBR", "invoiceNbrs", (invoiceNbrs ?? new List<int>()).ToArray());
        }

        public List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr)
        {
            return Query<VehicleSupplementDto>("SELECT * FROM dbo.MCS_VEH_SUPPLEMENT WHERE ACCOUNT_NO = @accountNbr AND FLEET_NO = @fltNbr AND FLT_EXP_YR = @fltExpCcYy " +
                "AND FLT_EXP_M = @fltExpMm AND SUPP_NBR = @suppNbr", "accountNbr", accountNbr, "fltNbr", fltNbr, "fltExpCcYy", fltExpCcYy, "fltExpMm", fltExpMm, "suppNbr", suppNbr);
        }

        public FleetVehicleDto getFleetVehicleDto(int accountNo, short fleetNo, short fltExpYr, short fltExpM, int vehId)
        {
            return QueryOne<FleetVehicleDto>("SELECT * FROM dbo.MCS_FLEET_VEHICLE WHERE ACCOUNT_NBR = @accountNo AND FLEET_NBR = @fleetNo AND FLT_EXP_YR = @fltExpYr " +
                "AND FLT_EXP_M = @fltExpM AND VEH_ID = @vehId", "accountNo", accountNo, "fleetNo", fleetNo, "fltExpYr", fltExpYr, "fltExpM", fltExpM, "vehId", vehId);
        }

        public RegistrantDto fetchRegistrantDetails(int regId)
        {
            return QueryOne<RegistrantDto>("SELECT * FROM dbo.MCS_REGISTRANT WHERE REG_ID = @regId", "regId", regId);
        }

        public FleetDto getFleet(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm)
        {
            return QueryOne<FleetDto>("SELECT * FROM dbo.MCS_FLEET WHERE ACCOUNT_NBR = @accountNo AND FLEET_NBR = @fleetNo AND FLT_EXP_YEAR = @fltExpCcYy AND FLT_EXP_MONTH = @fltExpMm",
                "accountNo", accountNo, "fleetNo", fleetNo, "fltExpCcYy", fltExpCcYy, "fltExpMm", fltExpMm);
        }

        public List<FleetDto> getFleetDtosByAccount(int accountNo)
        {
            return Query<FleetDto>("SELECT * FROM dbo.MCS_FLEET WHERE ACCOUNT_NBR = @accountNo ORDER BY FLEET_NBR", "accountNo", accountNo);
        }
    }
}
