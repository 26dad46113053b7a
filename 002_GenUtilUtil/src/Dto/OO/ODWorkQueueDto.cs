using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// An item of the permit work queue (coo.MCS_PERMIT_WORK_QUEUE); Status H while held, A approved.
    /// </summary>
    public class ODWorkQueueDto
    {
        public int QueueId { get; set; }
        public string Status { get; set; }
        public string PermitNo { get; set; }
        public string OfficeId { get; set; }
        public string LastUpdUserId { get; set; }
        public DateTime LastUpdTs { get; set; }
    }
}
