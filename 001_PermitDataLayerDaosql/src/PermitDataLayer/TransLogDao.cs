namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The transaction log (dbo.MCS_TRANS_LOG): images of changed rows.
    /// </summary>
    public interface TransLogDao
    {
        void insertTransLog(int srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage, string userId);
    }
}
