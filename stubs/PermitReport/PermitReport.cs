// Stand-in for the Crystal Reports engine (the .rpt templates under UtilSettings.ReportTemplate):
// writes each report's data, one line per row, to a PDF in the ReportOutputFolder setting through
// PDFsharp. Compiled into 008 as PermitServiceLayer.Util.PermitReport.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using PermitUICOutbound.RouteService;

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
