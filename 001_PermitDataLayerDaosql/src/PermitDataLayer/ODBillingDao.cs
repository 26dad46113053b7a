using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>The invoice, fee lines and payment attachments of a billed supplement.</summary>
    public interface ODBillingDao
    {
        /// <summary>Writes the invoice and gives its number.</summary>
        int insertInvoice(EntInvoiceDto invoice);

        /// <summary>The invoice; null when there is none.</summary>
        EntInvoiceDto getInvoice(int invoiceNo);

        void insertFee(ODSuppFeeDto fee);

        List<ODSuppFeeDto> getFeeList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        void insertAttachment(McsPermitAttachmentsDto attachment);

        List<McsPermitAttachmentsDto> getAttachmentList(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);

        /// <summary>
        /// Backs the bills of the session's invoiced supplements out: their fee lines and invoices are
        /// removed and they are open again. Gives how many were backed out.
        /// </summary>
        int backOutInvoices(int serviceTransId);
    }
}
