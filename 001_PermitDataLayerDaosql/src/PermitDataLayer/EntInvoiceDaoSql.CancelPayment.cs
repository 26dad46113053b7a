/*
 * Reads an invoice's amount due in CAD as a decimal. Only that field of the returned EntInvoiceDto
 * is filled, and the result is null when no invoice matches the number.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto;

namespace PermitDataLayer.Dao.sql
{
    public partial class EntInvoiceDaoSql
    {
        private const string SQL_FETCH_INVOICE = "SELECT INVOICE_AMT_DUE_CAD FROM dbo.MCS_INVOICE WHERE INVOICE_NO = @INVOICE_NBR";

        public EntInvoiceDto fetchInvDtls(int invoiceNbr)
        {
            return DaoSupport.query(SQL_FETCH_INVOICE,
                reader => new EntInvoiceDto { InvoiceAmtDueCad = Convert.ToDecimal(reader["INVOICE_AMT_DUE_CAD"]) },
                "@INVOICE_NBR", invoiceNbr).FirstOrDefault();
        }
    }
}
