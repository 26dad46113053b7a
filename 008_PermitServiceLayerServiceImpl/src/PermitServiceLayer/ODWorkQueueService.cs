using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface ODWorkQueueService
    {
        /// <summary>The work-queue item; null when none.</summary>
        ODWorkQueueDto getWorkQueueDto(int queueId);
    }
}
