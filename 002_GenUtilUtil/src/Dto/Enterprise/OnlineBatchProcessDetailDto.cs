/*
 * One activity line of a batch run, tied to its run by BatchId, the same key that
 * OnlineBatchProcessDto carries. Each setter only assigns its property, so values pass through
 * unchanged.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// One activity line of a batch run (dbo.MCS_ONLINE_BATCH_PROCESS_DETAIL).
    /// </summary>
    public class OnlineBatchProcessDetailDto
    {
        /// <summary>
        /// An int left at 0 until it is set.
        /// </summary>
        public int UID1 { get; set; }
        public int BatchId { get; set; }
        public string Activity { get; set; }
        /// <summary>
        /// Left at DateTime.MinValue until it is set.
        /// </summary>
        public DateTime ActivityTs { get; set; }
        public string OfficeId { get; set; }
        public string WorkStationId { get; set; }
        public string LastUpdUserId { get; set; }

        public void setUID1(int uid) { UID1 = uid; }
        public void setBatchId(int batchId) { BatchId = batchId; }
        public void setActivity(string activity) { Activity = activity; }
        public void setActivityTs(DateTime activityTs) { ActivityTs = activityTs; }
        public void setOfficeId(string officeId) { OfficeId = officeId; }
        public void setWorkStationId(string workStationId) { WorkStationId = workStationId; }
        public void setLastUpdUserId(string lastUpdUserId) { LastUpdUserId = lastUpdUserId; }
    }
}
