using System;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public class TransLogDaoSql : TransLogDao
    {
        private const string SQL_NEXT_SESSION = "SELECT nextval('dbo.SESSION_NBR_SEQ')";
        private const string SQL_INSERT_TRANS = "INSERT INTO dbo.MV_SERVICE_TRANS (SESSION_NBR, CREATE_USERID) VALUES (@SESSION_NBR, @CREATE_USERID)";
        private const string SQL_GET_TRANS = "SELECT MAX(SERVICE_TRANS_ID) FROM dbo.MV_SERVICE_TRANS WHERE SESSION_NBR = @SESSION_NBR";
        private const string SESSION_OPEN_SUPPLEMENTS =
            "SELECT S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR FROM coo.MCS_PERMIT_ODOW_SUP S"
            + " INNER JOIN dbo.MV_SERVICE_TRANS T ON T.SESSION_NBR = S.SESSION_NBR WHERE T.SERVICE_TRANS_ID = @SERVICE_TRANS_ID AND S.SUP_STAT_IND = 'O'";
        private const string KEY_IN_SESSION = "(ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR) IN (" + SESSION_OPEN_SUPPLEMENTS + ")";
        private const string SQL_DELETE_VALUES = "DELETE FROM coo.MCS_PERMIT_SPECIAL_FIELD_VALUE WHERE " + KEY_IN_SESSION;
        private const string SQL_DELETE_COMMENTS = "DELETE FROM dbo.MCS_COMMENT WHERE " + KEY_IN_SESSION;
        private const string SQL_DELETE_PERMITS = "DELETE FROM coo.MCS_PERMIT_ODOW WHERE SUP_NBR = 0 AND " + KEY_IN_SESSION;
        private const string SQL_DELETE_SUPPLEMENTS = "DELETE FROM coo.MCS_PERMIT_ODOW_SUP WHERE " + KEY_IN_SESSION;
        private const string SQL_MARK_BACKED_OUT = "UPDATE dbo.MV_SERVICE_TRANS SET STATUS_IND = 'B' WHERE SERVICE_TRANS_ID = @SERVICE_TRANS_ID";

        public int createSession(string userId)
        {
            int sessionNbr = Convert.ToInt32(DaoSupport.scalar(SQL_NEXT_SESSION));
            DaoSupport.execute(SQL_INSERT_TRANS, "@SESSION_NBR", sessionNbr, "@CREATE_USERID", userId);
            return sessionNbr;
        }

        public long getOldServiceTransId(int sessionNbr)
        {
            object id = DaoSupport.scalar(SQL_GET_TRANS, "@SESSION_NBR", sessionNbr);
            return id == null ? 0 : Convert.ToInt64(id);
        }

        public int backOut(int serviceTransId)
        {
            DaoSupport.execute(SQL_DELETE_VALUES, "@SERVICE_TRANS_ID", serviceTransId);
            DaoSupport.execute(SQL_DELETE_COMMENTS, "@SERVICE_TRANS_ID", serviceTransId);
            DaoSupport.execute(SQL_DELETE_PERMITS, "@SERVICE_TRANS_ID", serviceTransId);
            int removed = DaoSupport.execute(SQL_DELETE_SUPPLEMENTS, "@SERVICE_TRANS_ID", serviceTransId);
            DaoSupport.execute(SQL_MARK_BACKED_OUT, "@SERVICE_TRANS_ID", serviceTransId);
            return removed;
        }
    }
}
