// The permit reports, compiled into 008 as PermitServiceLayer.Util.PermitReport. The batch jobs'
// reports stand in for the Crystal Reports engine (the .rpt templates under UtilSettings.ReportTemplate):
// they write each report's data, one line per row (wrapped at the page's width), to a PDF in the ReportOutputFolder setting through
// PDFsharp. The ledger reports give their rows to their Crystal report (the engine's
// stand-in ReportDocument, stubs/CrystalReports) and export it to a PDF in the same folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using PermitDataLayer.Dao;
using PermitUICOutbound.RouteService;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        static PermitReport()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            }
        }

        public void generateExpiredPermitReport(SessionContext context, DateTime processDate, DataSet data)
        {
            write("ExpiredPermits", "Expired permits " + StringUtil.DateToString(processDate), rows(data));
        }

        public void generateStaleDatedPermitReport(SessionContext context, DateTime processDate, DataSet data)
        {
            write("StaleDatedPermits", "Stale-dated applications " + StringUtil.DateToString(processDate), rows(data));
        }

        public void generateRestrictionNotificationReport(SessionContext context, List<RestrictionNotificationVo> notifications)
        {
            write("RestrictionNotification", "Restriction notifications", items(notifications));
        }

        public void generateHoldQueueBatchReport(SessionContext context, List<PermitVo> permits)
        {
            write("HoldQueue", "Released work-queue holds", items(permits));
        }

        /// <summary>
        /// The renewal notice of the context's account (PermitAccountNo) for the permits; gives the PDF's path.
        /// </summary>
        public string generateRenewalNotice(SessionContext context, List<ODPermitDto> permits, bool byEmail, bool duplicate, int month,
            int year, string language, string remark)
        {
            return write("RenewalNotice_" + context.PermitAccountNo + "_" + context.PermitCd,
                "Renewal notice " + month + "/" + year + " account " + context.PermitAccountNo, items(permits));
        }

        public void generateExpirationReminderReport(SessionContext context, DateTime processDate, DataSet data)
        {
            write("ExpirationReminder", "Expiration reminders " + StringUtil.DateToString(processDate), rows(data));
        }

        /// <summary>
        /// The expiration reminder of the context's account for the permits; gives the PDF's path.
        /// </summary>
        public string generateExpirationReminderNoticeReport(SessionContext context, List<ODPermitDto> permits, DateTime processDate,
            bool byEmail, int month, int year, string language, string remark)
        {
            return write("ExpirationReminderNotice_" + context.PermitAccountNo + "_" + context.PermitCd,
                "Expiration reminder " + month + "/" + year + " account " + context.PermitAccountNo, items(permits));
        }

        public void generateUpcomingRestrictionExpirationReport(SessionContext context, DateTime processDate,
            List<TemporaryRestriconsVo> restrictions, string adminMailId)
        {
            write("UpcomingRestrictionExpiration", "Upcoming restriction expirations " + StringUtil.DateToString(processDate) + " to " + adminMailId,
                items(restrictions));
        }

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

        private static IEnumerable<string> rows(DataSet data)
        {
            return data.Tables[0].Rows.Cast<DataRow>()
                .Select(row => string.Join("  ", data.Tables[0].Columns.Cast<DataColumn>().Select(column => column.ColumnName + "=" + row[column])));
        }

        private static IEnumerable<string> items(IEnumerable list)
        {
            return list.Cast<object>().Select(item => string.Join("  ", item.GetType().GetProperties()
                .Where(property => !(property.GetValue(item) is IEnumerable) || property.GetValue(item) is string)
                .Select(property => property.Name + "=" + property.GetValue(item))));
        }

        private static string write(string name, string title, IEnumerable<string> lines)
        {
            Directory.CreateDirectory(UtilSettings.ReportOutputFolder);
            string path = Path.Combine(UtilSettings.ReportOutputFolder, name + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".pdf");
            using (PdfDocument document = new PdfDocument())
            {
                document.Options.CompressContentStreams = false;
                XFont font = new XFont("Arial", 8);
                XGraphics graphics = null;
                double y = 0;
                foreach (string line in new[] { title, "" }.Concat(lines))
                {
                    // A line wider than the page goes on over the next lines.
                    for (string rest = line; rest != null; )
                    {
                        if (graphics == null || y > 800)
                        {
                            graphics?.Dispose();
                            graphics = XGraphics.FromPdfPage(document.AddPage());
                            y = 40;
                        }
                        int end = Stubs.PdfLines.fit(graphics, font, rest);
                        graphics.DrawString(rest.Substring(0, end), font, XBrushes.Black, 30, y);
                        rest = end < rest.Length ? rest.Substring(end) : null;
                        y += 12;
                    }
                }
                graphics.Dispose();
                document.Save(path);
            }
            return path;
        }
    }
}
