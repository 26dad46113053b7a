using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface EntInvoiceService
    {
        /// <summary>The invoice's number and status (PAID …).</summary>
        PermitEntInvoiceDto fetchInvDtls(int invoiceNo);
    }
}
