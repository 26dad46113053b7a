using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permit work queue (coo.MCS_PERMIT_WORK_QUEUE).
    /// </summary>
    public interface ODWorkQueueDao
    {
        /// <summary>The queue item; null when none.</summary>
        ODWorkQueueDto getWorkQueueDto(int queueId);
    }
}
