/*
 * Writes web notifications by passing each DTO unchanged to the GenDaoFactory notification DAO,
 * inserting or updating as asked.
 */
using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service.Impl
{
    public partial class McsWebNotificationServiceImpl
    {
        public void insertMcsWebnotification(McsWebNotificationDto dto)
        {
            GenDaoFactory.getMcsWebNotificationDao().insertMcsWebnotification(dto);
        }

        public void updateMcsWebNotificationDto(McsWebNotificationDto dto)
        {
            GenDaoFactory.getMcsWebNotificationDao().updateMcsWebNotificationDto(dto);
        }
    }
}
