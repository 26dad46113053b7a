using GenUtil.Util;
using PermitDataLayer.Dao;

namespace GenServiceLayer.Util
{
    /// <summary>
    /// Keeps images of the permit rows that change in the transaction log (dbo.MCS_TRANS_LOG).
    /// </summary>
    public class PermitTransLog
    {
        /// <summary>
        /// Logs one image (beforeAfter B before, A after) of a row of the table changed by action
        /// (I insert, U update) in the service transaction, for the process, by the context's user.
        /// </summary>
        public void insertTransLog(SessionContext context, int srvcTransId, string tableName, string action, string beforeAfter,
            string process, string rowImage)
        {
            odowDaoFactory.getTransLogDao().insertTransLog(srvcTransId, tableName, action, beforeAfter, process, rowImage, context.UserId);
        }
    }
}
