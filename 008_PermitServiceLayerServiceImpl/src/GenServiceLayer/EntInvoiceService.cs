using GenUtil.Dto.OO;

namespace GenServiceLayer.service
{
    public interface EntInvoiceService
    {
        /// <summary>The invoice (dbo.MCS_INVOICE); null when there is none.</summary>
        EntInvoiceDto fetchInvDtls(int invoiceNo);
    }
}
