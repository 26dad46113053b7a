using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service.Impl
{
    public class McsWebNotificationServiceImpl : McsWebNotificationService
    {
        public McsWebNotificationDto getMcsWebNotificationDto(string officeId)
        {
            return GenDaoFactory.getMcsWebNotificationDao().getMcsWebNotificationDto(officeId);
        }
    }
}
