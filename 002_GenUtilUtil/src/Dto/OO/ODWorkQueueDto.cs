using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A row of the work queue (coo.MCS_WORK_QUEUE); Status A approved.</summary>
    public class ODWorkQueueDto
    {
        public int QueueId { get; set; }
        public string Status { get; set; }
    }
}
