// Stand-in for the Crystal Reports engine and the permit reports (.rpt) it fills: each report is
// written as a plain PDF (PDFsharp) listing the report's data, under the site's App_Data/Reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Hosting;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PermitServiceLayer.Service;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace PermitServiceLayer.Util
{
    public class PermitReport
    {
        /// <summary>The invoice of the session's supplement: its number, status, fee lines and amount due.</summary>
        public string generateInvoiceReport(SessionContext context, ref int pageCnt)
        {
            ODSupplementDto supplement = supplementOf(context);
            EntInvoiceDto invoice = GenServiceLayer.service.GenServiceFactory.getEntInvoiceService().fetchInvDtls(supplement.InvoiceNbr);
            List<string> lines = new List<string>
            {
                "Invoice " + supplement.InvoiceNbr,
                "Account " + supplement.AccountNbr + "   Application " + supplement.ApplicationNbr + "   Permit " + supplement.PermitCode,
                "Status " + (invoice == null ? "" : invoice.InvoiceStatus) + "   Date " + (invoice == null ? "" : StringUtil.DateToString(invoice.InvoiceDt))
            };
            foreach (ODSuppFeeDto fee in odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(supplement.AccountNbr, supplement.PermitCode,
                supplement.PermitYear, supplement.SupplimentSeqNbr, supplement.SuppNbr, supplement.PermitMm))
            {
                lines.Add(fee.Adm_FeeType + "   " + StringUtil.amtToString(fee.Adm_FeeAmount) + (fee.WaiverF == "Y" ? "   waived" : ""));
            }
            lines.Add("Amount due " + (invoice == null ? "" : StringUtil.amtToString(invoice.InvoiceAmtDueCad)));
            return write("Invoice", lines, ref pageCnt);
        }

        public string generatePermitReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax)
        {
            return permitReport("Permit", context, ref pageCnt, issueReport);
        }

        public string generateAmendmentReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax)
        {
            return permitReport("Amendment", context, ref pageCnt, issueReport);
        }

        public string generateVCEReport(SessionContext context, ref int pageCnt, bool issueReport, string deliveryType, string fax)
        {
            return permitReport("Vehicle Configuration Evaluation", context, ref pageCnt, issueReport);
        }

        public string generateSVCReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax, ref AppErrors appErrors)
        {
            return permitReport("Special Vehicle Configuration", context, ref pageCnt, issueReport);
        }

        public string generateCertificateReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax)
        {
            return permitReport("Certificate", context, ref pageCnt, issueReport);
        }

        /// <summary>The permit of the session's supplement: number, account, type, period; DRAFT before it is issued.</summary>
        private static string permitReport(string title, SessionContext context, ref int pageCnt, bool issueReport)
        {
            ODPermitDto permit = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                context.PermitSupSeqNo, context.PermitMm);
            List<string> lines = new List<string>
            {
                (issueReport ? "DRAFT " : "") + title + " " + permit.PermitNbr,
                "Account " + permit.AccountNbr + "   Permit type " + permit.PermitCD,
                "From " + StringUtil.DateToString(permit.PermitEffDT) + " to " + StringUtil.DateToString(permit.PermitExpDT),
                "Identical permits " + permit.IdenticalPermits
            };
            return write(title, lines, ref pageCnt);
        }

        private static ODSupplementDto supplementOf(SessionContext context)
        {
            return odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
        }

        private static string write(string title, List<string> lines, ref int pageCnt)
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            }
            PdfDocument document = new PdfDocument();
            document.Options.CompressContentStreams = false;
            document.Info.Title = title;
            PdfPage page = document.AddPage();
            using (XGraphics graphics = XGraphics.FromPdfPage(page))
            {
                XFont font = new XFont("DejaVu Sans", 11);
                double y = 60;
                foreach (string line in lines)
                {
                    graphics.DrawString(line, font, XBrushes.Black, new XPoint(50, y));
                    y += 18;
                }
            }
            string folder = HostingEnvironment.MapPath("~/App_Data/Reports/") ?? Path.GetTempPath();
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, title.Replace(" ", "") + "_" + Guid.NewGuid().ToString("N") + ".pdf");
            pageCnt = document.PageCount;
            document.Save(file);
            return file;
        }

        /// <summary>The DejaVu Sans font of the machine, for every face the reports ask for.</summary>
        private class DejaVuFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo("DejaVuSans");
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            }
        }
    }
}
