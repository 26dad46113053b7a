using System;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class TransLogDaoSql : BasicDaoSql, TransLogDao
    {
        private const string SUPPLEMENT_TABLE = "coo.MCS_PERMIT_ODOW_SUP";
        private const string SUPPLEMENT_KEY = " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY"
            + " AND PERMIT_MM = @PERMIT_MM AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";
        private const string SQL_GET_OLD_SERVICE_TRANS_ID =
            "SELECT COALESCE(MAX(SRVC_TRANS_ID), 0) FROM dbo.MCS_TRANS_LOG WHERE SESSION_NBR = @SESSION_NBR";
        private const string SQL_COUNT_TRANSACTION = "SELECT COUNT(*) FROM dbo.MCS_TRANS_LOG WHERE SRVC_TRANS_ID = @SRVC_TRANS_ID";
        private const string SQL_NEXT_SERVICE_TRANS_ID = "SELECT nextval('dbo.SRVC_TRANS_ID_SEQ')";
        private const string SQL_GET_SUPPLEMENT_IMAGE =
            "SELECT CONCAT('SUP_STAT_IND=', SUP_STAT_IND, ';FINANCIAL_TRANS=', FINANCIAL_TRANS, ';PAYMENT_D=', PAYMENT_D, ';INVOICE_NBR=', INVOICE_NBR)"
            + " FROM " + SUPPLEMENT_TABLE + SUPPLEMENT_KEY;
        private const string SQL_BACK_OUT_PAYMENT =
            "UPDATE " + SUPPLEMENT_TABLE + " SET SUP_STAT_IND = '" + ODOWConstants.SupplementStatusCode.INVOICED + "', FINANCIAL_TRANS = NULL, PAYMENT_D = NULL"
            + SUPPLEMENT_KEY;
        private const string SQL_INSERT_TRANS_LOG =
            "INSERT INTO dbo.MCS_TRANS_LOG (SRVC_TRANS_ID, SESSION_NBR, TABLE_NAME, ACTION, BEFORE_AFTER, PROCESS, ROW_IMAGE, LAST_UPD_USERID)"
            + " VALUES (@SRVC_TRANS_ID, @SESSION_NBR, '" + SUPPLEMENT_TABLE + "', 'U', @BEFORE_AFTER, @PROCESS, @ROW_IMAGE, @LAST_UPD_USERID)";

        public long getOldServiceTransId(int sessionNbr)
        {
            using (DbConnection dbConnection = getDatabaseConnection())
            {
                return Convert.ToInt64(scalar(dbConnection, null, SQL_GET_OLD_SERVICE_TRANS_ID, "SESSION_NBR", sessionNbr));
            }
        }

        public bool backOutPayment(long oldServiceTransId, string process, SessionContext context)
        {
            using (DbConnection dbConnection = getDatabaseConnection())
            using (DbTransaction transaction = dbConnection.BeginTransaction())
            {
                if (Convert.ToInt32(scalar(dbConnection, transaction, SQL_COUNT_TRANSACTION, "SRVC_TRANS_ID", oldServiceTransId)) == 0)
                {
                    return false;
                }
                long serviceTransId = Convert.ToInt64(scalar(dbConnection, transaction, SQL_NEXT_SERVICE_TRANS_ID));
                object[] key = { "ACCOUNT_NBR", context.getPermitAccountNo(), "PERMIT_CD", context.PermitCd, "PERMIT_CCYY", context.PermitCcYy,
                    "PERMIT_MM", context.PermitMm, "SEQ_NBR", context.PermitSupSeqNo, "SUP_NBR", context.SupplementNbr };
                foreach (string beforeAfter in new[] { "B", "A" })
                {
                    if (beforeAfter == "A")
                    {
                        scalar(dbConnection, transaction, SQL_BACK_OUT_PAYMENT, key);
                    }
                    string image = Convert.ToString(scalar(dbConnection, transaction, SQL_GET_SUPPLEMENT_IMAGE, key));
                    scalar(dbConnection, transaction, SQL_INSERT_TRANS_LOG, "SRVC_TRANS_ID", serviceTransId, "SESSION_NBR", context.getSessionNbr(),
                        "BEFORE_AFTER", beforeAfter, "PROCESS", process, "ROW_IMAGE", image + ";BACKS_OUT=" + oldServiceTransId,
                        "LAST_UPD_USERID", context.UserId);
                }
                transaction.Commit();
                return true;
            }
        }

        /// <summary>
        /// Runs the statement with the parameters (name/value pairs) and gives the first column of
        /// its first row.
        /// </summary>
        private object scalar(DbConnection dbConnection, DbTransaction transaction, string sqlStmt, params object[] parameters)
        {
            using (DbCommand command = CreateDBCommand(dbConnection, sqlStmt))
            {
                command.Transaction = transaction;
                DbParameter[] objPara = CreateDBParameter(command, parameters.Length / 2);
                for (int i = 0; i < objPara.Length; i++)
                {
                    PopulateDBParameter(objPara[i], (string)parameters[2 * i], parameters[2 * i + 1]);
                }
                command.Parameters.AddRange(objPara);
                return command.ExecuteScalar();
            }
        }
    }
}
