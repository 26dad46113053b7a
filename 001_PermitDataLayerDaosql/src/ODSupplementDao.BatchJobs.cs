using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    public partial interface ODSupplementDao
    {
        /// <summary>The supplement the work-queue item of the account holds; null when none.</summary>
        ODSupplementDto getSupplementByQueueId(int accountNbr, int queueId);

        /// <summary>The work-queue items with their supplement, contact and business name, by queue id.</summary>
        List<PermitVo> getPermitVosByQueueId(List<int> queueIds);
    }
}
