/*
 * Writes before and after row images for a service transaction, reads one back by id and
 * transaction, and either rewrites its image or flags it as failed. insertTransLog returns the id
 * that the later read and error update use together with srvcTransId.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Before and after images of changed rows (MCS_TRANS_LOG).</summary>
    public class TransLogDao : DaoBase
    {
        /// <summary>Returns the new row's id.</summary>
        public long insertTransLog(long srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage, string userId)
        {
            // The result is unboxed straight to long, so TRANS_LOG_UID must come back as a 64-bit
            // value; a 32-bit one makes the cast throw InvalidCastException.
            return (long)Scalar("INSERT INTO dbo.MCS_TRANS_LOG (SRVC_TRANS_ID, TABLE_NAME, ACTION_CD, BEFORE_AFTER, PROCESS, ROW_IMAGE_TEXT, USER_ID) " +
                "VALUES (@srvcTransId, @tableName, @action, @beforeAfter, @process, @rowImage, @userId) RETURNING TRANS_LOG_UID",
                "srvcTransId", srvcTransId, "tableName", tableName, "action", action, "beforeAfter", beforeAfter, "process", process, "rowImage", rowImage, "userId", userId);
        }

        public TransLogDto getTanslogDtobyUID(long transLogUid, long srvcTransId)
        {
            // Both ids must match, so a uid paired with another transaction's id finds nothing.
            return QueryOne<TransLogDto>("SELECT * FROM dbo.MCS_TRANS_LOG WHERE TRANS_LOG_UID = @transLogUid AND SRVC_TRANS_ID = @srvcTransId",
                "transLogUid", transLogUid, "srvcTransId", srvcTransId);
        }

        public void updateTransLogDto(TransLogDto dto)
        {
            // Binds the dto's Row_Image_Text property. The row is picked by TransLogUid alone, and
            // LAST_UPD_TS comes from the database clock.
            Execute("UPDATE dbo.MCS_TRANS_LOG SET ROW_IMAGE_TEXT = @Row_Image_Text, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE TRANS_LOG_UID = @TransLogUid", dto);
        }

        /// <summary>Marks the row as belonging to a call that failed.</summary>
        public void updateTransLogForError(long srvcTransId, long transLogUid, string userId, string rowImage)
        {
            // Also overwrites USER_ID and the image with the failing call's values. Unlike
            // updateTransLogDto, which keys on the uid alone, both ids must match here.
            Execute("UPDATE dbo.MCS_TRANS_LOG SET ERROR_IND = 'Y', USER_ID = @userId, ROW_IMAGE_TEXT = @rowImage, LAST_UPD_TS = CURRENT_TIMESTAMP " +
                "WHERE TRANS_LOG_UID = @transLogUid AND SRVC_TRANS_ID = @srvcTransId", "userId", userId, "rowImage", rowImage, "transLogUid", transLogUid, "srvcTransId", srvcTransId);
        }
    }
}
