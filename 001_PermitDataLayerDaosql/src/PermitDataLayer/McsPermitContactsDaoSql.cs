using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitContactsDaoSql : McsPermitContactsDao
    {
        private const string SQL_GET_CONTACT = "SELECT CONTACT_UID, EMAIL_ID FROM coo.MCS_PERMIT_CONTACTS WHERE CONTACT_UID = @CONTACT_UID";

        public McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid)
        {
            return DaoSupport.query(SQL_GET_CONTACT, reader => new McsPermitContactsDto
            {
                ContactUid = Convert.ToInt32(reader["CONTACT_UID"]),
                EmailId = DaoSupport.text(reader, "EMAIL_ID")
            }, "@CONTACT_UID", contactUid).FirstOrDefault();
        }
    }
}
