using System.Linq;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public class McsWebNotificationDaoSql : McsWebNotificationDao
    {
        private const string SQL_GET_NOTIFICATION =
            "SELECT OFFICE_ID, NOTIFY_F FROM dbo.MCS_WEB_NOTIFICATION WHERE OFFICE_ID = @OFFICE_ID";

        public McsWebNotificationDto getMcsWebNotificationDto(string officeId)
        {
            return DaoSupport.query(SQL_GET_NOTIFICATION, reader => new McsWebNotificationDto
            {
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                NotifyF = DaoSupport.text(reader, "NOTIFY_F")
            }, "@OFFICE_ID", officeId).FirstOrDefault();
        }
    }
}
