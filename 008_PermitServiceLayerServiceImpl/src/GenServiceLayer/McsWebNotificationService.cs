using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public interface McsWebNotificationService
    {
        /// <summary>
        /// The web-application notice of the office; null when there is none.
        /// </summary>
        McsWebNotificationDto getMcsWebNotificationDto(string officeId);
    }
}
