using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    public interface McsWebNotificationDao
    {
        /// <summary>
        /// The web-application notice of the office (dbo.MCS_WEB_NOTIFICATION); null when there is none.
        /// </summary>
        McsWebNotificationDto getMcsWebNotificationDto(string officeId);
    }
}
