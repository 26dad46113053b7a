/*
 * Writes an office's notice flag to dbo.MCS_WEB_NOTIFICATION: insert adds a row, and update
 * changes NOTIFY_F of the row keyed by OFFICE_ID. Both bind the same two DTO properties.
 */
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public partial class McsWebNotificationDaoSql
    {
        private const string SQL_INSERT_NOTIFICATION =
            "INSERT INTO dbo.MCS_WEB_NOTIFICATION (OFFICE_ID, NOTIFY_F) VALUES (@OFFICE_ID, @NOTIFY_F)";
        private const string SQL_UPDATE_NOTIFICATION =
            "UPDATE dbo.MCS_WEB_NOTIFICATION SET NOTIFY_F = @NOTIFY_F WHERE OFFICE_ID = @OFFICE_ID";

        public void insertMcsWebnotification(McsWebNotificationDto dto)
        {
            DaoSupport.execute(SQL_INSERT_NOTIFICATION, "@OFFICE_ID", dto.OfficeId, "@NOTIFY_F", dto.NotifyF);
        }

        public void updateMcsWebNotificationDto(McsWebNotificationDto dto)
        {
            // An office with no row is not inserted here; the UPDATE then affects no row.
            DaoSupport.execute(SQL_UPDATE_NOTIFICATION, "@OFFICE_ID", dto.OfficeId, "@NOTIFY_F", dto.NotifyF);
        }
    }
}
