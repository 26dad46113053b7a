using GenUtil.Util;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The service transactions (sessions of work on a supplement), dbo.MV_SRVC_TRANS (TRANS_STATUS
    /// A active, B backed out), their backing out, and the transaction log (dbo.MCS_TRANS_LOG).
    /// Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface TransLogDao
    {
        /// <summary>A new session number with its (active) service transaction for the account.</summary>
        int createSession(string userId, int accountNbr);

        /// <summary>
        /// The latest active service transaction of the session; 0 when it has none.
        /// </summary>
        long getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Removes the open supplements of the transaction's session (with the permit row of a new
        /// permit, their special field values and comments) and
        /// marks the transaction backed out. The number of supplements removed.
        /// </summary>
        int backOut(int serviceTransId);

        /// <summary>
        /// Backs out the service transaction that paid the context's supplement, the process as its
        /// reason, and makes the supplement invoiced and unpaid again; false, changing nothing,
        /// when the transaction is not an active one.
        /// </summary>
        bool backOutPayment(long oldServiceTransId, string process, SessionContext context);

        /// <summary>The id of a new service transaction (the sequence of dbo.MV_SRVC_TRANS.SRVC_TRANS_ID).</summary>
        int getNewServiceTransId();

        void insertTransLog(int srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage,
            string userId);
    }
}
