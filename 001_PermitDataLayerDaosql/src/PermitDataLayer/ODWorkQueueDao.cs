using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.dto;

namespace PermitDataLayer.Dao
{
    /// <summary>The work queue, the reasons an application is in it, and the tags of a billed supplement.</summary>
    public interface ODWorkQueueDao
    {
        ODWorkQueueDto getWorkQueueDto(int queueId);

        /// <summary>Writes the supplement's queue row with its reasons and gives its id.</summary>
        int insertWorkQueue(ODSupplementDto supplement, string queueType, string workGroup, string holdF, string userId, List<McsWorkQueueReasonsDto> reasons);

        /// <summary>Replaces the supplement's tags.</summary>
        void replaceTags(ODSupplementDto supplement, List<string> tags);
    }
}
