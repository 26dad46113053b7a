using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        public List<int> getHoldedQueueIdForSubmit(DateTime validateDate, List<int> excludedQueueIds)
        {
            return odowDaoFactory.getODWorkQueueDao().getHoldedQueueIdForSubmit(validateDate, excludedQueueIds);
        }

        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            return odowDaoFactory.getODWorkQueueDao().getWorkQueueDto(queueId);
        }

        public void updateWorkQueue(SessionContext context, ODWorkQueueDto dto)
        {
            odowDaoFactory.getODWorkQueueDao().updateWorkQueue(dto);
        }
    }
}
