/*
 * Declares the write side of web notifications: inserting a new row and updating an existing one.
 */
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public partial interface McsWebNotificationService
    {
        void insertMcsWebnotification(McsWebNotificationDto dto);

        void updateMcsWebNotificationDto(McsWebNotificationDto dto);
    }
}
