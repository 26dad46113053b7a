using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            return odowDaoFactory.getODWorkQueueDao().getWorkQueueDto(queueId);
        }
    }
}
