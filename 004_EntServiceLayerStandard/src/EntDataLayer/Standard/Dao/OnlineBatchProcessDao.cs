/*
 * Records the runs of a batch job. A run row starts with status R and gets an id, step messages
 * are added under that id, and endBatch closes the run with S or F and an end time. The newest
 * run's messages can be read back as one text.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Runs of the online batch jobs (ONLINE_BATCH_PROCESS) and their step messages (ONLINE_BATCH_PROCESS_DETAIL).</summary>
    public class OnlineBatchProcessDao : DaoBase
    {
        public OnlineBatchProcessDto insertBatch(string batchProcessCode, string title, string comment, string userId)
        {
            // Only BatchId is set on the returned dto; its other properties keep their defaults.
            // Pass that id to insertDetail and endBatch.
            return new OnlineBatchProcessDto
            {
                BatchId = (int)Scalar("INSERT INTO dbo.ONLINE_BATCH_PROCESS (BATCH_PROCESS_CODE, TITLE, BATCH_COMMENT, STATUS_IND, USER_ID) VALUES (@code, @title, @comment, 'R', @userId) RETURNING BATCH_ID",
                    "code", batchProcessCode, "title", title, "comment", comment, "userId", userId)
            };
        }

        public void insertDetail(int batchId, string activity)
        {
            Execute("INSERT INTO dbo.ONLINE_BATCH_PROCESS_DETAIL (BATCH_ID, ACTIVITY) VALUES (@batchId, @activity)", "batchId", batchId, "activity", activity);
        }

        /// <summary>The step messages of the job's newest run, one a line.</summary>
        public string getLastRunActivities(string batchProcessCode)
        {
            // The newest run is the highest BATCH_ID for the code. Its messages are joined with
            // newline characters in DETAIL_ID order.
            return (string)Scalar("SELECT string_agg(ACTIVITY, E'\n' ORDER BY DETAIL_ID) FROM dbo.ONLINE_BATCH_PROCESS_DETAIL WHERE BATCH_ID = " +
                "(SELECT MAX(BATCH_ID) FROM dbo.ONLINE_BATCH_PROCESS WHERE BATCH_PROCESS_CODE = @code)", "code", batchProcessCode);
        }

        /// <summary>Closes the run: S succeeded, F failed.</summary>
        public void endBatch(int batchId, bool success)
        {
            // END_TS comes from the database clock. The run row keeps its other values.
            Execute("UPDATE dbo.ONLINE_BATCH_PROCESS SET STATUS_IND = @status, END_TS = CURRENT_TIMESTAMP WHERE BATCH_ID = @batchId", "status", success ? "S" : "F", "batchId", batchId);
        }
    }
}
