using GenUtil.Util;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The service transactions, dbo.MV_SRVC_TRANS (TRANS_STATUS A active, B backed out). Partial: each
    /// job adds its members in a file of its own.
    /// </summary>
    public partial interface TransLogDao
    {
        /// <summary>
        /// The latest active service transaction of the session; 0 when it has none.
        /// </summary>
        long getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Backs out the service transaction that paid the context's supplement, the process as its
        /// reason, and makes the supplement invoiced and unpaid again; false, changing nothing,
        /// when the transaction is not an active one.
        /// </summary>
        bool backOutPayment(long oldServiceTransId, string process, SessionContext context);
    }
}
