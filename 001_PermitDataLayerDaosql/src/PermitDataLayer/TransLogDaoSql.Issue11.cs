using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public partial class TransLogDaoSql
    {
        private const string SQL_INSERT_TRANS_LOG =
            "INSERT INTO dbo.MCS_TRANS_LOG (SRVC_TRANS_ID, TABLE_NAME, ACTION_CD, BEFORE_AFTER, PROCESS, ROW_IMAGE_TEXT, USER_ID)"
            + " VALUES (@SRVC_TRANS_ID, @TABLE_NAME, @ACTION_CD, @BEFORE_AFTER, @PROCESS, @ROW_IMAGE_TEXT, @USER_ID)";

        public void insertTransLog(int srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage,
            string userId)
        {
            DaoSupport.execute(SQL_INSERT_TRANS_LOG, "@SRVC_TRANS_ID", (long)srvcTransId, "@TABLE_NAME", tableName, "@ACTION_CD", action,
                "@BEFORE_AFTER", beforeAfter, "@PROCESS", process, "@ROW_IMAGE_TEXT", rowImage, "@USER_ID", userId);
        }
    }
}
