/*
 * Works on service transactions and their sessions in PostgreSQL, back-outs and the transaction
 * log. Most statements run through the static DaoSupport helpers. getOldServiceTransId and
 * backOutPayment instead open a connection from BasicDaoSql and build their commands with the
 * private command helper; backOutPayment runs its two updates in one DbTransaction. A session is
 * started by taking a sequence number and writing an active ('A') transaction row for it. Backing
 * out a session finds its open supplements through the session's transaction, so the dependent
 * rows have to be deleted before the supplements.
 */
using System;
using System.Data.Common;
using GenDataLayer.Dao.sql;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class TransLogDaoSql : BasicDaoSql, TransLogDao
    {
        /// <summary>
        /// The session number comes from its own sequence and is not the service transaction id.
        /// </summary>
        private const string SQL_NEXT_SESSION = "SELECT nextval('dbo.MV_SESSION_NBR_SEQ')";
        private const string SQL_INSERT_TRANS = "INSERT INTO dbo.MV_SRVC_TRANS (SESSION_NBR, ACCOUNT_NBR, TRANS_STATUS, LAST_UPD_USERID, LAST_UPD_TS)"
            + " VALUES (@SESSION_NBR, @ACCOUNT_NBR, 'A', @LAST_UPD_USERID, CURRENT_TIMESTAMP)";
        /// <summary>
        /// Keys of the open ('O') supplements of whichever session the given service transaction
        /// belongs to. Every backOut delete reuses this subquery, so each statement works out the
        /// set again from what the table holds at that moment.
        /// </summary>
        private const string SESSION_OPEN_SUPPLEMENTS =
            "SELECT S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR FROM coo.MCS_PERMIT_ODOW_SUP S"
            + " INNER JOIN dbo.MV_SRVC_TRANS T ON T.SESSION_NBR = S.SESSION_NBR WHERE T.SRVC_TRANS_ID = @SERVICE_TRANS_ID AND S.SUP_STAT_IND = 'O'";
        /// <summary>
        /// Compares the six-part supplement key as a row value against the subquery. The statement
        /// is the same for every table, so each delete sees only its own table's key columns.
        /// </summary>
        private const string KEY_IN_SESSION = "(ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR) IN (" + SESSION_OPEN_SUPPLEMENTS + ")";
        private const string SQL_DELETE_VALUES = "DELETE FROM coo.MCS_PERMIT_SPECIAL_FIELD_VALUE WHERE " + KEY_IN_SESSION;
        private const string SQL_DELETE_COMMENTS = "DELETE FROM dbo.MCS_COMMENT WHERE " + KEY_IN_SESSION;
        /// <summary>
        /// SUP_NBR 0 restricts the delete to permit rows keyed to a supplement numbered 0; permit
        /// rows keyed to any other supplement number stay.
        /// </summary>
        private const string SQL_DELETE_PERMITS = "DELETE FROM coo.MCS_PERMIT_ODOW WHERE SUP_NBR = 0 AND " + KEY_IN_SESSION;
        private const string SQL_DELETE_SUPPLEMENTS = "DELETE FROM coo.MCS_PERMIT_ODOW_SUP WHERE " + KEY_IN_SESSION;
        /// <summary>
        /// Unlike SQL_BACK_OUT_SERVICE_TRANS, this sets 'B' whatever the current status and leaves
        /// LAST_UPD_USERID as it was.
        /// </summary>
        private const string SQL_MARK_BACKED_OUT =
            "UPDATE dbo.MV_SRVC_TRANS SET TRANS_STATUS = 'B', LAST_UPD_TS = CURRENT_TIMESTAMP WHERE SRVC_TRANS_ID = @SERVICE_TRANS_ID";
        /// <summary>
        /// COALESCE turns "no active transaction in the session" into 0 instead of NULL, so
        /// Convert.ToInt64 gets a number.
        /// </summary>
        private const string SQL_GET_OLD_SERVICE_TRANS_ID =
            "SELECT COALESCE(MAX(SRVC_TRANS_ID), 0) FROM dbo.MV_SRVC_TRANS WHERE SESSION_NBR = @SESSION_NBR AND TRANS_STATUS = 'A'";
        /// <summary>
        /// The TRANS_STATUS = 'A' condition makes the row count the test of whether anything was
        /// backed out: it is 0 for an unknown id or an id already backed out.
        /// </summary>
        private const string SQL_BACK_OUT_SERVICE_TRANS =
            "UPDATE dbo.MV_SRVC_TRANS SET TRANS_STATUS = 'B', BACK_OUT_REASON = @BACK_OUT_REASON, LAST_UPD_USERID = @LAST_UPD_USERID,"
            + " LAST_UPD_TS = CURRENT_TIMESTAMP WHERE SRVC_TRANS_ID = @SRVC_TRANS_ID AND TRANS_STATUS = 'A'";
        /// <summary>
        /// The invoiced status code is built into the statement text, and the payment link and date
        /// are cleared with it.
        /// </summary>
        private const string SQL_BACK_OUT_PAYMENT =
            "UPDATE coo.MCS_PERMIT_ODOW_SUP SET SUP_STAT_IND = '" + ODOWConstants.SupplementStatusCode.INVOICED + "', FINANCIAL_TRANS = NULL, PAYMENT_D = NULL"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY"
            + " AND PERMIT_MM = @PERMIT_MM AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";

        private const string SQL_NEXT_SRVC_TRANS_ID = "SELECT nextval(pg_get_serial_sequence('dbo.MV_SRVC_TRANS', 'srvc_trans_id'))";
        private const string SQL_INSERT_TRANS_LOG =
            "INSERT INTO dbo.MCS_TRANS_LOG (SRVC_TRANS_ID, TABLE_NAME, ACTION_CD, BEFORE_AFTER, PROCESS, ROW_IMAGE_TEXT, USER_ID)"
            + " VALUES (@SRVC_TRANS_ID, @TABLE_NAME, @ACTION_CD, @BEFORE_AFTER, @PROCESS, @ROW_IMAGE_TEXT, @USER_ID)";

        /// <summary>
        /// Two separate DaoSupport calls: first the next session number is taken, then the active
        /// transaction row is written for it.
        /// </summary>
        public int createSession(string userId, int accountNbr)
        {
            int sessionNbr = Convert.ToInt32(DaoSupport.scalar(SQL_NEXT_SESSION));
            DaoSupport.execute(SQL_INSERT_TRANS, "@SESSION_NBR", sessionNbr, "@ACCOUNT_NBR", accountNbr, "@LAST_UPD_USERID", userId);
            return sessionNbr;
        }

        /// <summary>
        /// Order matters: values, comments and permit rows are deleted while the supplements still
        /// exist, because the subquery finds their keys through the supplements table. If the
        /// supplements went first, the other three deletes would match nothing. With no open
        /// supplements every delete removes 0 rows, the transaction is still marked 'B', and 0 is
        /// returned.
        /// </summary>
        public int backOut(int serviceTransId)
        {
            DaoSupport.execute(SQL_DELETE_VALUES, "@SERVICE_TRANS_ID", serviceTransId);
            DaoSupport.execute(SQL_DELETE_COMMENTS, "@SERVICE_TRANS_ID", serviceTransId);
            DaoSupport.execute(SQL_DELETE_PERMITS, "@SERVICE_TRANS_ID", serviceTransId);
            // The result is the count of supplement rows only, not of the values, comments or
            // permits.
            int removed = DaoSupport.execute(SQL_DELETE_SUPPLEMENTS, "@SERVICE_TRANS_ID", serviceTransId);
            DaoSupport.execute(SQL_MARK_BACKED_OUT, "@SERVICE_TRANS_ID", serviceTransId);
            return removed;
        }

        /// <summary>
        /// Returns the highest id among the session's active transactions, for example 41 when ids
        /// 40 and 41 are 'A' and 42 is 'B'.
        /// </summary>
        public long getOldServiceTransId(int sessionNbr)
        {
            using (DbConnection dbConnection = getDatabaseConnection())
            using (DbCommand selectCommand = command(dbConnection, null, SQL_GET_OLD_SERVICE_TRANS_ID, "SESSION_NBR", sessionNbr))
            {
                return Convert.ToInt64(selectCommand.ExecuteScalar());
            }
        }

        public bool backOutPayment(long oldServiceTransId, string process, SessionContext context)
        {
            using (DbConnection dbConnection = getDatabaseConnection())
            using (DbTransaction transaction = dbConnection.BeginTransaction())
            {
                // The transaction id is converted to int for the parameter.
                using (DbCommand backOut = command(dbConnection, transaction, SQL_BACK_OUT_SERVICE_TRANS, "BACK_OUT_REASON", process,
                    "LAST_UPD_USERID", context.UserId, "SRVC_TRANS_ID", (int)oldServiceTransId))
                {
                    // Returning here leaves the DbTransaction uncommitted; disposing it rolls
                    // back, and nothing has changed yet anyway.
                    if (backOut.ExecuteNonQuery() == 0)
                    {
                        return false;
                    }
                }
                // Runs only after the back-out succeeded, so a supplement is made unpaid only when
                // its paying transaction was active.
                using (DbCommand unpay = command(dbConnection, transaction, SQL_BACK_OUT_PAYMENT, "ACCOUNT_NBR", context.getPermitAccountNo(),
                    "PERMIT_CD", context.PermitCd, "PERMIT_CCYY", context.PermitCcYy, "PERMIT_MM", context.PermitMm,
                    "SEQ_NBR", context.PermitSupSeqNo, "SUP_NBR", context.SupplementNbr))
                {
                    // The affected row count is ignored, so the method returns true even if no
                    // supplement matches the context's key.
                    unpay.ExecuteNonQuery();
                }
                // The commit applies both updates together; an exception before it leaves both
                // undone.
                transaction.Commit();
                return true;
            }
        }

        /// <summary>
        /// From the sequence of the service transactions (dbo.MV_SRVC_TRANS), so that the ids in the
        /// transaction log, which the Enterprise services write too, name one transaction each.
        /// </summary>
        public int getNewServiceTransId()
        {
            // nextval uses up the number even when the caller never writes a row with it.
            // Convert.ToInt32 throws OverflowException if the sequence passes int range.
            return Convert.ToInt32(DaoSupport.scalar(SQL_NEXT_SRVC_TRANS_ID));
        }

        public void insertTransLog(int srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage,
            string userId)
        {
            // The id is widened to long before it is bound as a parameter.
            DaoSupport.execute(SQL_INSERT_TRANS_LOG, "@SRVC_TRANS_ID", (long)srvcTransId, "@TABLE_NAME", tableName, "@ACTION_CD", action,
                "@BEFORE_AFTER", beforeAfter, "@PROCESS", process, "@ROW_IMAGE_TEXT", rowImage, "@USER_ID", userId);
        }

        /// <summary>
        /// The statement in the transaction with the parameters (name/value pairs).
        /// </summary>
        private DbCommand command(DbConnection dbConnection, DbTransaction transaction, string sqlStmt, params object[] parameters)
        {
            // parameters alternates names and values. For example { "A", 1, "B", 2 } gives two
            // parameters, names taken from even positions and values from odd ones. A trailing
            // unpaired item is dropped by the integer division. A name that is not a string throws
            // InvalidCastException.
            DbCommand dbCommand = CreateDBCommand(dbConnection, sqlStmt);
            // A null transaction lets the command run on the connection outside any transaction,
            // as in getOldServiceTransId.
            dbCommand.Transaction = transaction;
            DbParameter[] objPara = CreateDBParameter(dbCommand, parameters.Length / 2);
            for (int i = 0; i < objPara.Length; i++)
            {
                PopulateDBParameter(objPara[i], (string)parameters[2 * i], parameters[2 * i + 1]);
            }
            dbCommand.Parameters.AddRange(objPara);
            return dbCommand;
        }
    }
}
