/*
 * Finds the cart row of an invoice and opens new carts. A new cart is a dbo.MV_CART row whose
 * generated CART_ID then keys one dbo.MV_CART_INV_PAY row holding the invoice and its CAD amount.
 */
using System;
using System.Linq;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Dao.sql
{
    public class MvCartDaoSql : MvCartDao
    {
        private const string SQL_GET_CART_INVOICE =
            "SELECT CART_ID, INVOICE_NBR, PRIORITY_ID, CART_PAY_AMT_CAD, CART_PAY_AMT_USD FROM dbo.MV_CART_INV_PAY WHERE INVOICE_NBR = @INVOICE_NBR";
        private const string SQL_INSERT_CART = "INSERT INTO dbo.MV_CART (PAYER_CAN, LAST_UPD_TS) VALUES (@PAYER_CAN, @LAST_UPD_TS) RETURNING CART_ID";
        private const string SQL_INSERT_CART_INVOICE =
            "INSERT INTO dbo.MV_CART_INV_PAY (CART_ID, INVOICE_NBR, CART_PAY_AMT_CAD) VALUES (@CART_ID, @INVOICE_NBR, @CART_PAY_AMT_CAD)";

        public MvCartInvPayDto getMvCartInvPayDtobyInvId(int invoiceNbr)
        {
            // Each numeric column must be non-NULL, because Convert.ToInt32 and Convert.ToDecimal
            // throw on DBNull. No row gives null, and of several rows the first one returned is
            // used.
            return DaoSupport.query(SQL_GET_CART_INVOICE, reader => new MvCartInvPayDto
            {
                CartId = Convert.ToInt32(reader["CART_ID"]),
                InvId = Convert.ToInt32(reader["INVOICE_NBR"]),
                PriorityId = Convert.ToInt32(reader["PRIORITY_ID"]),
                CartPayAmtCad = Convert.ToDecimal(reader["CART_PAY_AMT_CAD"]),
                CartPayAmtUsd = Convert.ToDecimal(reader["CART_PAY_AMT_USD"])
            }, "@INVOICE_NBR", invoiceNbr).FirstOrDefault();
        }

        public int addToNewCart(int payerCan, int invoiceNbr, decimal amountCad)
        {
            int cartId = Convert.ToInt32(DaoSupport.scalar(SQL_INSERT_CART, "@PAYER_CAN", payerCan, "@LAST_UPD_TS", DateTime.Now));
            // Only the CAD amount is written; PRIORITY_ID and CART_PAY_AMT_USD are left to the
            // table.
            DaoSupport.execute(SQL_INSERT_CART_INVOICE, "@CART_ID", cartId, "@INVOICE_NBR", invoiceNbr, "@CART_PAY_AMT_CAD", amountCad);
            return cartId;
        }
    }
}
