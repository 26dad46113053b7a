using GenUtil.Util;
using PermitDataLayer.Dao;

namespace GenServiceLayer.Util
{
    /// <summary>
    /// The programs (processes) a service transaction is logged under; BLANK when none is named.
    /// Keeps images of changed rows in the transaction log (dbo.MCS_TRANS_LOG).
    /// Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial class TransLog
    {
        /// <summary>No process named.</summary>
        public const string BLANK = "";

        /// <summary>
        /// A payment through the Enterprise cart (micro payment), and its back-out.
        /// </summary>
        public const string MICRO_PAYMENT_PROCESS = "MICROPAY";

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
