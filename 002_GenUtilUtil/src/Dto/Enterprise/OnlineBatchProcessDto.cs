/*
 * One batch run row, with Java-style getters and setters around auto-properties. The setters only
 * assign, so a caller builds a run field by field. Its BatchId is the key that the run's
 * OnlineBatchProcessDetailDto lines share.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// One run of a batch job (dbo.MCS_ONLINE_BATCH_PROCESS); Status P running, C completed, E ended
    /// with errors.
    /// </summary>
    public class OnlineBatchProcessDto
    {
        /// <summary>
        /// Left at 0 until it is set.
        /// </summary>
        public int BatchId { get; set; }
        public string BatchCode { get; set; }
        /// <summary>
        /// Compared as text, so a letter in another case is a different status.
        /// </summary>
        public string Status { get; set; }
        public string CreateUserId { get; set; }
        /// <summary>
        /// Both timestamps are value types: an unset one reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime StartTs { get; set; }
        public DateTime EndTs { get; set; }
        /// <summary>
        /// Has no get or set method, unlike most fields, so it is reached only through the
        /// property.
        /// </summary>
        public string EmailAddr { get; set; }
        public string IPAddress { get; set; }
        public string OfficeId { get; set; }
        public string WorkStationId { get; set; }
        public string LastUpdUserId { get; set; }
        public DateTime LastUpdTs { get; set; }

        /// <summary>
        /// Only some columns have a getter; the rest are read through their properties.
        /// </summary>
        public int getBatchId() { return BatchId; }
        public void setBatchId(int batchId) { BatchId = batchId; }
        public void setBatchCode(string batchCode) { BatchCode = batchCode; }
        public void setStatus(string status) { Status = status; }
        public void setCreateUserId(string createUserId) { CreateUserId = createUserId; }
        public void setStartTs(DateTime startTs) { StartTs = startTs; }
        public void setEndTs(DateTime endTs) { EndTs = endTs; }
        public void setIPAddress(string ipAddress) { IPAddress = ipAddress; }
        public string getOfficeId() { return OfficeId; }
        public void setOfficeId(string officeId) { OfficeId = officeId; }
        public string getWorkStationId() { return WorkStationId; }
        public void setWorkStationId(string workStationId) { WorkStationId = workStationId; }
        public string getLastUpdUserId() { return LastUpdUserId; }
        public void setLastUpdUserId(string lastUpdUserId) { LastUpdUserId = lastUpdUserId; }
        public void setLastUpdTs(DateTime lastUpdTs) { LastUpdTs = lastUpdTs; }
    }
}
