/*
 * Fetches one address of coo.MCS_PERMIT_ADDR by its uid. It maps the row inline, field for field,
 * the same way the class's shared read does.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class McsPermitAddrDaoSql
    {
        /// <summary>
        /// Same columns as the account-wide query, read from the live table rather than the history
        /// table.
        /// </summary>
        private const string SQL_GET_ADDRESS_BY_UID =
            "SELECT ADDR_UID, ACCOUNT_NBR, ADDR_TYPE_IND, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTRY FROM coo.MCS_PERMIT_ADDR"
            + " WHERE ADDR_UID = @ADDR_UID";

        /// <summary>The address of the uid, null when there is none; missing parts are empty texts.</summary>
        public McsPermitAddrDto getMcsPermitAddrDtoByUid(int addrUid)
        {
            // ADDR_TYPE_IND alone has no empty-string fallback, so it may come back null while the
            // other text fields never do.
            return DaoSupport.query(SQL_GET_ADDRESS_BY_UID, reader => new McsPermitAddrDto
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
            }, "@ADDR_UID", addrUid).FirstOrDefault();
        }
    }
}
