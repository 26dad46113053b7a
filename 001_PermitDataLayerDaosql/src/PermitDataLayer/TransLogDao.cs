namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The transaction log (dbo.MCS_TRANS_LOG).
    /// </summary>
    public partial interface TransLogDao
    {
        /// <summary>The id of a new service transaction (sequence dbo.SRVC_TRANS_ID_SEQ).</summary>
        int getNewServiceTransId();

        void insertTransLog(int srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage,
            string userId);
    }
}
