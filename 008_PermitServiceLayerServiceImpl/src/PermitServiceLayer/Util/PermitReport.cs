using System;
using System.Data;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// The permit reports: each report's rows, given to its Crystal report (the .rpt under the
    /// ReportTemplate setting) and exported to a PDF in the ReportOutputFolder setting.
    /// </summary>
    public class PermitReport
    {
        /// <summary>
        /// The permit payments of the day at the office (every office when empty); rowCount gets
        /// their number. Gives the PDF's path.
        /// </summary>
        public string generateDailyDetailReport(DateTime paymentDate, string officeId, SessionContext context, ref int rowCount, string reportType)
        {
            return export("DailyDetailReport", odowDaoFactory.getPermitLedgerDao().getDailyDetail(paymentDate, officeId), ref rowCount);
        }

        /// <summary>The payments per day, office and payment type from fromDate to toDate.</summary>
        public string generateDailySummaryReport(DateTime fromDate, DateTime toDate, string officeId, SessionContext context, ref int rowCount, string reportType)
        {
            return export("DailySummaryReport", odowDaoFactory.getPermitLedgerDao().getDailySummary(fromDate, toDate, officeId), ref rowCount);
        }

        /// <summary>The payments per office and ledger (GL) account of the payment date.</summary>
        public string generateDailyLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, string officeId, SessionContext context, ref int rowCount)
        {
            return export("DailyLedgerReport", odowDaoFactory.getPermitLedgerDao().getDailyLedger(paymentDate, officeId), ref rowCount);
        }

        /// <summary>
        /// The web offices' payments per day from fromDate to toDate; gives { row count, the PDF's path }.
        /// </summary>
        public string[] generateWebSummaryReports(DateTime fromDate, DateTime toDate, string officeId, DateTime paymentDate, string officeName)
        {
            int rowCount = 0;
            string path = export("WebSummaryReport", odowDaoFactory.getPermitLedgerDao().getWebSummary(fromDate, toDate, officeId), ref rowCount);
            return new[] { rowCount.ToString(), path };
        }

        private static string export(string reportName, DataSet data, ref int rowCount)
        {
            rowCount = data.Tables[0].Rows.Count;
            ReportDocument report = new ReportDocument();
            report.Load(UtilSettings.ReportTemplate + reportName + ".rpt");
            report.SetDataSource(data);
            Directory.CreateDirectory(UtilSettings.ReportOutputFolder);
            string path = Path.Combine(UtilSettings.ReportOutputFolder, reportName + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".pdf");
            report.ExportToDisk(path);
            return path;
        }
    }
}
