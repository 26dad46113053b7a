/*
 * Lists 'supplement type - financial transaction' strings for the permit supplements whose invoice
 * appears in a cart. A supplement is listed once for each cart row that carries its invoice, in no
 * set order.
 */
using System.Collections.Generic;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public partial class EntInvoiceDaoSql : EntInvoiceDao
    {
        private const string SQL_GET_SUP_TYPES_OF_CART =
            "SELECT CONCAT(S.SUP_TYPE_IND, ' - ', S.FINANCIAL_TRANS) AS SUP_TYPE FROM coo.MCS_PERMIT_ODOW_SUP S "
            + "INNER JOIN dbo.MV_CART_INV_PAY C ON C.INVOICE_NBR = S.INVOICE_NBR WHERE C.CART_ID = @CART_ID";

        public List<string> getSupTypeListFromCartId(int cartId)
        {
            return DaoSupport.query(SQL_GET_SUP_TYPES_OF_CART, reader => DaoSupport.text(reader, "SUP_TYPE"), "@CART_ID", cartId);
        }
    }
}
