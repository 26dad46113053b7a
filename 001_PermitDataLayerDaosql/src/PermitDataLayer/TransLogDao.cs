using GenUtil.Util;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The transaction log, dbo.MCS_TRANS_LOG. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface TransLogDao
    {
        /// <summary>
        /// The latest service transaction of the session; 0 when it has none.
        /// </summary>
        long getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Backs out the payment that the service transaction took for the context's supplement
        /// (the supplement is invoiced and unpaid again), logged as a new transaction of the
        /// process with the before and after images; false, changing nothing, when the
        /// transaction is not in the log.
        /// </summary>
        bool backOutPayment(long oldServiceTransId, string process, SessionContext context);
    }
}
