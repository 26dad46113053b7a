/*
 * Reads an invoice row and its fees into DTOs and writes an invoice's status, amounts and audit
 * fields back. All of it goes through DaoBase, so inside a TransactionScope these calls share that
 * transaction's connection.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Invoices (dbo.MCS_INVOICE) and their fees (dbo.MV_SRVC_TRANS_FEE with dbo.CD_GL_CODE).</summary>
    public class EntInvoiceDao : DaoBase
    {
        public EntInvoiceDto fetchInvDtls(int invoiceNo, string programArea)
        {
            // Null when no invoice has the number; columns map onto EntInvoiceDto by name.
            return QueryOne<EntInvoiceDto>("SELECT * FROM dbo.MCS_INVOICE WHERE INVOICE_NO = @invoiceNo", "invoiceNo", invoiceNo);
        }

        public void updateEntInv(EntInvoiceDto dto)
        {
            // Only the DTO is passed, so every @Name is bound from the property of that name, and
            // the row is chosen by its InvoiceNo.
            Execute("UPDATE dbo.MCS_INVOICE SET INVOICE_STATUS = @InvoiceStatus, INVOICE_AMT_DUE_CAD = @InvoiceAmtDueCad, INVOICE_AMT_DUE_USD = @InvoiceAmtDueUsd, " +
                "INVOICE_ADJ_AMT_USD = @InvoiceAdjAmtUsd, OFFICE_ID = @OfficeId, WORK_STATION_ID = @WorkStationId, LAST_UPD_USER_ID = @LastUpdUserId, LAST_UPD_TS = @LastUpdTs " +
                "WHERE INVOICE_NO = @InvoiceNo", dto);
        }

        /// <summary>The fees of the invoice with their GL codes' SABHRS accounts.</summary>
        public List<MvSrvcTransFeeDto> getFees(int invoiceNo)
        {
            // INV_ID is renamed INVOICE_NBR to match the DTO. The LEFT JOIN keeps a fee whose GL
            // code is not in CD_GL_CODE, and its SABHRS properties stay at their defaults.
            return Query<MvSrvcTransFeeDto>("SELECT f.SRVC_TRANS_ID, f.INV_ID AS INVOICE_NBR, f.SRVC_TRANS_FEE_NM, f.SRVC_TRANS_GL_CD, f.SRVC_FEE_AMT, g.SABHRS_ACCOUNT_CODE, g.SABHRS_ACCOUNT_FUND"
                + " FROM dbo.MV_SRVC_TRANS_FEE f LEFT JOIN dbo.CD_GL_CODE g ON g.GL_CD = f.SRVC_TRANS_GL_CD WHERE f.INV_ID = @invoiceNo ORDER BY f.SRVC_TRANS_ID",
                "invoiceNo", invoiceNo);
        }
    }
}
