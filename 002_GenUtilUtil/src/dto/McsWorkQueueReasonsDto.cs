namespace GenUtil.dto
{
    /// <summary>A reason an application went to the work queue (coo.MCS_WORK_QUEUE_REASONS), in English and French; ReasonValue Y when it applies.</summary>
    public class McsWorkQueueReasonsDto
    {
        public int QueueId { get; set; }
        public string ReasonEnText { get; set; }
        public string ReasonFrText { get; set; }
        public string ReasonValue { get; set; }
    }
}
