/*
 * Bills a supplement in a fixed order. It inserts the invoice and takes its new number, then
 * stamps that number on the supplement as invoiced. After that it writes the fees, the paired
 * documents, the new attachments, the permit and the new comments. Finally it returns the invoice
 * number and the amount due for payment collection.
 */
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODBillingServiceImpl : ODBillingService
    {
        public PrePaymentResponseDto insertBilling(EntInvoiceDto invoice, ODSupplementDto supplement, SessionContext context, string phoenixInvoiceNo,
            List<ODSuppFeeDto> fees, List<McsDocumentDto> documents, List<McsDocumentRelCparsDto> documentLinks, string ipAddress,
            string notificationType, bool isBatch, List<McsPermitAttachmentsDto> attachments, ODPermitDto permit, List<CommentDtoVO> comments,
            bool isEligibleForQueue)
        {
            ODBillingDao billingDao = odowDaoFactory.getODBillingDao();
            // The status is set before the insert, so the stored invoice is already marked
            // invoiced.
            invoice.InvoiceStatus = ODOWConstants.SupplementStatusCode.INVOICED;
            // The number the insert returns replaces InvoiceNo on the caller's object. The
            // supplement update and the response both depend on it, so this step must come first.
            invoice.InvoiceNo = billingDao.insertInvoice(invoice);

            supplement.InvoiceNbr = invoice.InvoiceNo;
            supplement.SuppStateInd = ODOWConstants.SupplementStatusCode.INVOICED;
            supplement.LastUpdUserId = context.getUserId();
            odowDaoFactory.getODSupplementDao().updateBilling(supplement);
            foreach (ODSuppFeeDto fee in fees)
            {
                billingDao.insertFee(fee);
            }
            // Documents and links pair by index, and extras in the longer list are skipped. For
            // example, 3 documents and 2 links write 2 documents.
            for (int i = 0; i < documents.Count && i < documentLinks.Count; i++)
            {
                odowDaoFactory.getMcsDocumentDao().insertMcsDocument(documents[i], documentLinks[i]);
            }
            // An AttachmentId of 0 marks an attachment not yet stored. Attachments that already
            // have an id are left alone.
            foreach (McsPermitAttachmentsDto attachment in attachments.FindAll(a => a.AttachmentId == 0))
            {
                billingDao.insertAttachment(attachment);
            }
            odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permit);
            // Only comments with CommentNbr 0 are inserted. They are keyed by the permit's fields
            // but take the supplement number from the supplement.
            foreach (CommentDtoVO comment in comments.FindAll(c => c.CommentNbr == 0))
            {
                GenDaoFactory.getCommentDao().insertComment(permit.AccountNbr, permit.PermitCD, permit.PermitCCYY, permit.PermitMm,
                    permit.SeqNbr, supplement.SuppNbr, permit.PermitNbr, comment);
            }

            PrePaymentResponseDto response = new PrePaymentResponseDto();
            response.setPaymentRefId(invoice.InvoiceNo.ToString());
            // The "0.00" format gives two decimals in the current culture; for example, 125.5
            // becomes "125.50".
            response.setTotalDue(invoice.InvoiceAmtDueCad.ToString("0.00"));
            return response;
        }

        public List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm)
        {
            // The six key arguments are passed in the caller's order, with supNbr before permitMm.
            return odowDaoFactory.getODBillingDao().getAttachmentList(accountNbr, permitCcyy, permitCd, seqNbr, supNbr, permitMm);
        }
    }
}
