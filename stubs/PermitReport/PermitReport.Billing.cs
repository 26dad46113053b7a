// Stand-in for the Crystal Reports engine: the Billing page's reports (invoice, permit, VCE, SVC,
// amendment, certificate), each written by the stand-in's write as a plain PDF of the report's data.
using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PermitServiceLayer.Service;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>The invoice of the session's supplement: its number, status, fee lines and amount due.</summary>
        public string generateInvoiceReport(SessionContext context, ref int pageCnt)
        {
            ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd,
                context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            EntInvoiceDto invoice = PermitDataLayer.Dao.odowDaoFactory.getODBillingDao().getInvoice(supplement.InvoiceNbr);
            List<string> lines = new List<string>
            {
                "Account " + supplement.AccountNbr + "   Application " + supplement.ApplicationNbr + "   Permit " + supplement.PermitCode,
                "Status " + (invoice == null ? "" : invoice.InvoiceStatus) + "   Date " + (invoice == null ? "" : StringUtil.DateToString(invoice.InvoiceDt))
            };
            foreach (ODSuppFeeDto fee in odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(supplement.AccountNbr, supplement.PermitCode,
                supplement.PermitYear, supplement.SupplimentSeqNbr, supplement.SuppNbr, supplement.PermitMm))
            {
                lines.Add(fee.Adm_FeeType + "   " + StringUtil.amtToString(fee.Adm_FeeAmount) + (fee.WaiverF == "Y" ? "   waived" : ""));
            }
            lines.Add("Amount due " + (invoice == null ? "" : StringUtil.amtToString(invoice.InvoiceAmtDueCad)));
            return counted(write("Invoice", "Invoice " + supplement.InvoiceNbr, lines), ref pageCnt);
        }

        public string generatePermitReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax)
        {
            // isBatch, deliveryType and fax take no part here; each of these reports is built by
            // permitReport and differs only in its name.
            return permitReport("Permit", context, ref pageCnt, issueReport);
        }

        public string generateAmendmentReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax)
        {
            return permitReport("Amendment", context, ref pageCnt, issueReport);
        }

        public string generateVCEReport(SessionContext context, ref int pageCnt, bool issueReport, string deliveryType, string fax)
        {
            return permitReport("VCE", context, ref pageCnt, issueReport);
        }

        /// <summary>
        /// appErrors is never written, so the caller gets back the errors it passed in.
        /// </summary>
        public string generateSVCReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax, ref AppErrors appErrors)
        {
            return permitReport("SVC", context, ref pageCnt, issueReport);
        }

        public string generateCertificateReport(SessionContext context, ref int pageCnt, bool isBatch, bool issueReport, string deliveryType, string fax)
        {
            return permitReport("Certificate", context, ref pageCnt, issueReport);
        }

        /// <summary>The permit of the session's supplement: number, account, type, period; DRAFT before it is issued.</summary>
        private static string permitReport(string name, SessionContext context, ref int pageCnt, bool issueReport)
        {
            ODPermitDto permit = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                context.PermitSupSeqNo, context.PermitMm);
            List<string> lines = new List<string>
            {
                "Account " + permit.AccountNbr + "   Permit type " + permit.PermitCD,
                "From " + StringUtil.DateToString(permit.PermitEffDT) + " to " + StringUtil.DateToString(permit.PermitExpDT),
                "Identical permits " + permit.IdenticalPermits
            };
            return counted(write(name, (issueReport ? "DRAFT " : "") + name + " " + permit.PermitNbr, lines), ref pageCnt);
        }

        private static string counted(string path, ref int pageCnt)
        {
            // The count handed back through pageCnt is read from the saved PDF itself, opened for
            // information only, so it matches the pages actually written.
            using (PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.InformationOnly))
            {
                pageCnt = document.PageCount;
            }
            return path;
        }
    }
}
