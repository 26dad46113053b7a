/*
 * Records payments of invoices under a payment reference and lists the invoices paid under one. A
 * payment is one dbo.MV_FIN_PAY row whose generated FIN_TRANS_ID links one dbo.MV_INV_PAY row per
 * invoice. Each such invoice is set to status 'P' in dbo.MCS_INVOICE.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace GenDataLayer.Dao.sql
{
    public class EntPaymentDaoSql : EntPaymentDao
    {
        private const string SQL_GET_PAYMENTS = "SELECT INV_ID FROM dbo.MV_INV_PAY WHERE PAY_REF_ID = @PAY_REF_ID ORDER BY INV_ID";
        private const string SQL_INSERT_FIN_PAY =
            "INSERT INTO dbo.MV_FIN_PAY (PAY_REF_ID, PAY_CAN, SESSION_NBR, LAST_UPD_USERID) VALUES (@PAY_REF_ID, @PAY_CAN, @SESSION_NBR, @LAST_UPD_USERID)"
            + " RETURNING FIN_TRANS_ID";
        private const string SQL_INSERT_INV_PAY =
            "INSERT INTO dbo.MV_INV_PAY (INV_ID, PAY_REF_ID, FIN_TRANS_ID, INV_PAY_STAT, LAST_UPD_USERID, LAST_UPD_TS)"
            + " VALUES (@INV_ID, @PAY_REF_ID, @FIN_TRANS_ID, 'P', @LAST_UPD_USERID, @LAST_UPD_TS)";
        private const string SQL_MARK_PAID = "UPDATE dbo.MCS_INVOICE SET INVOICE_STATUS = 'P' WHERE INVOICE_NO = @INVOICE_NO";

        public List<EntPaymentDto> getPaymentsByPayRefId(string payRefId)
        {
            // Only InvoiceNo is filled; the other properties keep their defaults.
            return DaoSupport.query(SQL_GET_PAYMENTS, reader => new EntPaymentDto { InvoiceNo = Convert.ToInt32(reader["INV_ID"]) }, "@PAY_REF_ID", payRefId);
        }

        public int insertPayment(string payRefId, int can, int sessionNbr, string userId, List<int> invoiceNos)
        {
            // The financial row goes first because its RETURNING value is the FIN_TRANS_ID that
            // every invoice row needs.
            int finTransId = Convert.ToInt32(DaoSupport.scalar(SQL_INSERT_FIN_PAY, "@PAY_REF_ID", payRefId, "@PAY_CAN", can,
                "@SESSION_NBR", sessionNbr, "@LAST_UPD_USERID", userId));
            // An empty list records only the financial row, and a repeated invoice number gets a
            // second payment row.
            foreach (int invoiceNo in invoiceNos)
            {
                DaoSupport.execute(SQL_INSERT_INV_PAY, "@INV_ID", invoiceNo, "@PAY_REF_ID", payRefId, "@FIN_TRANS_ID", finTransId,
                    "@LAST_UPD_USERID", userId, "@LAST_UPD_TS", DateTime.Now);
                DaoSupport.execute(SQL_MARK_PAID, "@INVOICE_NO", invoiceNo);
            }
            return finTransId;
        }
    }
}
