namespace PermitDataLayer.Dao
{
    public partial interface TransLogDao
    {
        /// <summary>Logs one image of a changed row (dbo.MCS_TRANS_LOG).</summary>
        void insertTransLog(int srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage, string userId);
    }
}
