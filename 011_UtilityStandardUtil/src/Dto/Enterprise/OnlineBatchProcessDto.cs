namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A run of an online batch job (ONLINE_BATCH_PROCESS).</summary>
    public class OnlineBatchProcessDto
    {
        public int BatchId { get; set; }
    }
}
