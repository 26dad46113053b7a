using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public class TransLogDaoSql : TransLogDao
    {
        private const string SQL_INSERT =
            "INSERT INTO dbo.MCS_TRANS_LOG (SRVC_TRANS_ID, TABLE_NAME, ACTION, BEFORE_AFTER, PROCESS, ROW_IMAGE, LAST_UPD_USERID)"
            + " VALUES (@SRVC_TRANS_ID, @TABLE_NAME, @ACTION, @BEFORE_AFTER, @PROCESS, @ROW_IMAGE, @LAST_UPD_USERID)";

        public void insertTransLog(int srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage,
            string userId)
        {
            DaoSupport.execute(SQL_INSERT, "@SRVC_TRANS_ID", (long)srvcTransId, "@TABLE_NAME", tableName, "@ACTION", action,
                "@BEFORE_AFTER", beforeAfter, "@PROCESS", process, "@ROW_IMAGE", rowImage, "@LAST_UPD_USERID", userId);
        }
    }
}
