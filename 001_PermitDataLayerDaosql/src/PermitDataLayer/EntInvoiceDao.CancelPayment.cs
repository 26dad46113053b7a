using GenUtil.Dto;

namespace PermitDataLayer.Dao
{
    public partial interface EntInvoiceDao
    {
        /// <summary>
        /// The invoice (dbo.MCS_INVOICE); null when there is none.
        /// </summary>
        EntInvoiceDto fetchInvDtls(int invoiceNbr);
    }
}
