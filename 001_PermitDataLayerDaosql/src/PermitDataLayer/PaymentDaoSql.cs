/*
 * Answers two yes/no payment questions by counting matching rows with DaoSupport.query and
 * reporting whether the count is above zero.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public partial class PaymentDaoSql : PaymentDao
    {
        private const string SQL_IS_CART_IN_RMS =
            "SELECT COUNT(*) AS N FROM dbo.MV_CART WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS AND RMS_INSERT_F = 'Y'";
        /// <summary>
        /// Credit counts as used when its remaining balance is below the amount first credited.
        /// </summary>
        private const string SQL_IS_STORED_CREDIT_USED =
            "SELECT COUNT(*) AS N FROM dbo.MCS_STORED_CREDIT WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND INVOICE_NBR = @INVOICE_NBR"
            + " AND BALANCE_CAD < CREDIT_AMT_CAD";

        public bool IsCartInsertedIntoRMS(string financialTrans)
        {
            // COUNT without grouping always yields one row, so Single never meets an empty result.
            return DaoSupport.query(SQL_IS_CART_IN_RMS, reader => Convert.ToInt32(reader["N"]), "@FINANCIAL_TRANS", financialTrans).Single() > 0;
        }

        public bool isStoredCreditUsed(int accountNbr, int invoiceNbr)
        {
            return DaoSupport.query(SQL_IS_STORED_CREDIT_USED, reader => Convert.ToInt32(reader["N"]),
                "@ACCOUNT_NBR", accountNbr, "@INVOICE_NBR", invoiceNbr).Single() > 0;
        }
    }
}
