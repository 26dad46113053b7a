/*
 * Lists account addresses either from the live table by account, or from coo.MCS_PERMIT_ADDR_HIST
 * by account and address set. Both go through one row mapper, so the two lists have the same shape
 * and the same order: by address type, then by uid.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class McsPermitAddrDaoSql : McsPermitAddrDao
    {
        private const string SQL_GET_ADDRESSES =
            "SELECT ADDR_UID, ACCOUNT_NBR, ADDR_TYPE_IND, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTRY FROM coo.MCS_PERMIT_ADDR"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR ORDER BY ADDR_TYPE_IND, ADDR_UID";
        /// <summary>
        /// Reads the same nine columns from the history table, so read can map rows of both tables.
        /// PERMIT_CLIENT_ADDR_UID picks the set but is not itself returned.
        /// </summary>
        private const string SQL_GET_ADDRESS_SET =
            "SELECT ADDR_UID, ACCOUNT_NBR, ADDR_TYPE_IND, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTRY FROM coo.MCS_PERMIT_ADDR_HIST"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CLIENT_ADDR_UID = @PERMIT_CLIENT_ADDR_UID ORDER BY ADDR_TYPE_IND, ADDR_UID";

        /// <summary>Missing parts of an address are empty texts.</summary>
        public List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_ADDRESSES, read, "@ACCOUNT_NBR", accountNbr);
        }

        public List<McsPermitAddrDto> getAddressDetail(int accountNbr, int permitClientAddrUid)
        {
            return DaoSupport.query(SQL_GET_ADDRESS_SET, read, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CLIENT_ADDR_UID", permitClientAddrUid);
        }

        /// <summary>
        /// ADDR_TYPE_IND is the only text field kept exactly as DaoSupport.text returns it, and the
        /// rest fall back to an empty string. The two ids are converted with no null check.
        /// </summary>
        private static McsPermitAddrDto read(System.Data.Common.DbDataReader reader)
        {
            return new McsPermitAddrDto
            {
                AddrUid = Convert.ToInt32(reader["ADDR_UID"]),
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                AddrTypeInd = DaoSupport.text(reader, "ADDR_TYPE_IND"),
                AddrLine1 = DaoSupport.text(reader, "ADDR_LINE1") ?? "",
                AddrLine2 = DaoSupport.text(reader, "ADDR_LINE2") ?? "",
                City = DaoSupport.text(reader, "CITY") ?? "",
                Jur = DaoSupport.text(reader, "JUR") ?? "",
                Zip = DaoSupport.text(reader, "ZIP") ?? "",
                Country = DaoSupport.text(reader, "COUNTRY") ?? ""
            };
        }
    }
}
