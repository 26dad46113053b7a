using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// The Enterprise invoices. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface EntInvoiceService
    {
        /// <summary>
        /// The invoice; null when there is none.
        /// </summary>
        EntInvoiceDto fetchInvDtls(int invoiceNbr);
    }
}
