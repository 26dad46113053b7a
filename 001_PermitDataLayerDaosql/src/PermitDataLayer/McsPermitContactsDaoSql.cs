/*
 * Reads contacts from coo.MCS_PERMIT_CONTACTS: either all contacts of one account version sorted
 * by name, or a single contact by its uid. Both queries share one column list and one row mapper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitContactsDaoSql : McsPermitContactsDao
    {
        private const string SELECT_CONTACT =
            "SELECT CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_NAME, BUS_PHONE, BUS_PHONE_EXT, CELL_PHONE, FAX, EMAIL_ID FROM coo.MCS_PERMIT_CONTACTS ";
        private const string SQL_GET_CONTACTS_BY_ACCOUNT = SELECT_CONTACT
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND ACCOUNT_UID = @ACCOUNT_UID ORDER BY CONTACT_NAME";
        private const string SQL_GET_CONTACT = SELECT_CONTACT + "WHERE CONTACT_UID = @CONTACT_UID";

        public List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid)
        {
            return DaoSupport.query(SQL_GET_CONTACTS_BY_ACCOUNT, read, "@ACCOUNT_NBR", accountNbr, "@ACCOUNT_UID", accountUid);
        }

        public McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid)
        {
            // Null when the uid has no row; any rows past the first are dropped.
            return DaoSupport.query(SQL_GET_CONTACT, read, "@CONTACT_UID", contactUid).FirstOrDefault();
        }

        private static McsPermitContactsDto read(DbDataReader reader)
        {
            // Account number and account uid may be null in the table, and a null maps to 0 here,
            // so a 0 cannot be told apart from a stored 0. CONTACT_UID has no such check and must
            // be set. Text fields are kept as DaoSupport.text returns them, with no empty-string
            // fallback.
            return new McsPermitContactsDto
            {
                ContactUid = Convert.ToInt32(reader["CONTACT_UID"]),
                AccountNbr = reader["ACCOUNT_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(reader["ACCOUNT_NBR"]),
                AccountUid = reader["ACCOUNT_UID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["ACCOUNT_UID"]),
                ContactName = DaoSupport.text(reader, "CONTACT_NAME"),
                BusPhone = DaoSupport.text(reader, "BUS_PHONE"),
                BusPhoneExt = DaoSupport.text(reader, "BUS_PHONE_EXT"),
                CellPhone = DaoSupport.text(reader, "CELL_PHONE"),
                Fax = DaoSupport.text(reader, "FAX"),
                EmailId = DaoSupport.text(reader, "EMAIL_ID")
            };
        }
    }
}
