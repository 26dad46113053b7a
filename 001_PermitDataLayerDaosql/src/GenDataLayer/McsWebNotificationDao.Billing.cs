/*
 * Adds insert and update of an office's notice to the notification DAO.
 */
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    public partial interface McsWebNotificationDao
    {
        void insertMcsWebnotification(McsWebNotificationDto dto);

        void updateMcsWebNotificationDto(McsWebNotificationDto dto);
    }
}
