// Stand-in for the Crystal Reports engine (the .rpt templates under UtilSettings.ReportTemplate):
// writes each report's data, one line per row, to a PDF in the ReportOutputFolder setting through
// PDFsharp. Compiled into 008 as PermitServiceLayer.Util.PermitReport.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GenUtil.Util;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Util
{
    public class PermitReport
    {
        static PermitReport()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            }
        }

        /// <summary>
        /// The permit payments of the day at the office (every office when empty); rowCount gets
        /// their number. Gives the PDF's path.
        /// </summary>
        public string generateDailyDetailReport(DateTime paymentDate, string officeId, SessionContext context, ref int rowCount, string reportType)
        {
            List<string> lines = odowDaoFactory.getPermitLedgerDao().getDailyDetail(paymentDate, officeId);
            rowCount = lines.Count;
            return write("DailyDetail", "Daily detail report " + AppUtil.DateToString(paymentDate) + office(officeId), lines);
        }

        public string generateDailySummaryReport(DateTime fromDate, DateTime toDate, string officeId, SessionContext context, ref int rowCount, string reportType)
        {
            List<string> lines = odowDaoFactory.getPermitLedgerDao().getDailySummary(fromDate, toDate, officeId);
            rowCount = lines.Count;
            return write("DailySummary", "Daily summary report " + AppUtil.DateToString(fromDate) + " - " + AppUtil.DateToString(toDate) + office(officeId), lines);
        }

        public string generateDailyLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, string officeId, SessionContext context, ref int rowCount)
        {
            List<string> lines = odowDaoFactory.getPermitLedgerDao().getDailyLedger(paymentDate, officeId);
            rowCount = lines.Count;
            return write("DailyLedger", "Daily ledger report " + AppUtil.DateToString(paymentDate) + office(officeId), lines);
        }

        /// <summary>
        /// The web offices' payments from fromDate to toDate; gives { row count, the PDF's path }.
        /// </summary>
        public string[] generateWebSummaryReports(DateTime fromDate, DateTime toDate, string officeId, DateTime paymentDate, string officeName)
        {
            List<string> lines = odowDaoFactory.getPermitLedgerDao().getWebSummary(fromDate, toDate, officeId);
            return new[] { lines.Count.ToString(), write("WebSummary", "Web summary report " + AppUtil.DateToString(fromDate) + " - "
                + AppUtil.DateToString(toDate) + " " + officeName, lines) };
        }

        private static string office(string officeId)
        {
            return string.IsNullOrEmpty(officeId) ? " all offices" : " office " + officeId;
        }

        private static string write(string name, string title, IEnumerable<string> lines)
        {
            Directory.CreateDirectory(UtilSettings.ReportOutputFolder);
            string path = Path.Combine(UtilSettings.ReportOutputFolder, name + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".pdf");
            using (PdfDocument document = new PdfDocument())
            {
                XFont font = new XFont("Arial", 8);
                XGraphics graphics = null;
                double y = 0;
                foreach (string line in new[] { title, "" }.Concat(lines))
                {
                    if (graphics == null || y > 800)
                    {
                        graphics?.Dispose();
                        graphics = XGraphics.FromPdfPage(document.AddPage());
                        y = 40;
                    }
                    graphics.DrawString(line, font, XBrushes.Black, 30, y);
                    y += 12;
                }
                graphics.Dispose();
                document.Save(path);
            }
            return path;
        }
    }
}
