/*
 * Reads one client address by its UID1 from dbo.MCS_CLIENT_ADDR, with the same column mapping as
 * the address list of the CAN lookup; returns null when no row has that uid.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.Enterprise;

namespace PermitDataLayer.Dao.sql
{
    public partial class EntClientDaoSql
    {
        private const string SQL_GET_CLIENT_ADDRESS_BY_UID =
            "SELECT UID1, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JURIS, ZIP, COUNTRY FROM dbo.MCS_CLIENT_ADDR WHERE UID1 = @UID1";

        public EntClientAddressDto getMcsClientAddByUid(int addrUid)
        {
            // Each text part except the address type falls back to an empty string through ??, so
            // callers can join lines without null checks; addrType is not defaulted.
            return DaoSupport.query(SQL_GET_CLIENT_ADDRESS_BY_UID, reader => new EntClientAddressDto
            {
                uid = Convert.ToInt32(reader["UID1"]),
                addrType = DaoSupport.text(reader, "ADDR_TYPE"),
                addrlineOne = DaoSupport.text(reader, "ADDR_LINE1") ?? "",
                addrlineTwo = DaoSupport.text(reader, "ADDR_LINE2") ?? "",
                city = DaoSupport.text(reader, "CITY") ?? "",
                juris = DaoSupport.text(reader, "JURIS") ?? "",
                zip = DaoSupport.text(reader, "ZIP") ?? "",
                country = DaoSupport.text(reader, "COUNTRY") ?? ""
            }, "@UID1", addrUid).FirstOrDefault();
        }
    }
}
