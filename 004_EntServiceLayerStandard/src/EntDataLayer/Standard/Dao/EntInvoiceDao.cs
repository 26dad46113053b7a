using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Invoices (MCS_INVOICE).</summary>
    public class EntInvoiceDao : DaoBase
    {
        public EntInvoiceDto fetchInvDtls(int invoiceNo, string programArea)
        {
            return QueryOne<EntInvoiceDto>("SELECT * FROM dbo.MCS_INVOICE WHERE INVOICE_NO = @invoiceNo", "invoiceNo", invoiceNo);
        }

        public void updateEntInv(EntInvoiceDto dto)
        {
            Execute("UPDATE dbo.MCS_INVOICE SET INVOICE_STATUS = @InvoiceStatus, INVOICE_AMT_DUE_CAD = @InvoiceAmtDueCad, INVOICE_AMT_DUE_USD = @InvoiceAmtDueUsd, " +
                "INVOICE_ADJ_AMT_USD = @InvoiceAdjAmtUsd, OFFICE_ID = @OfficeId, WORK_STATION_ID = @WorkStationId, LAST_UPD_USER_ID = @LastUpdUserId, LAST_UPD_TS = @LastUpdTs " +
                "WHERE INVOICE_NO = @InvoiceNo", dto);
        }
    }
}
