/*
 * Loads a client by CAN in two queries. The first reads the newest dbo.MCS_CLIENT row joined with
 * its newest business row. The second runs only when a client was found and attaches all addresses
 * of the CAN, ordered by UID1. When the CAN has no client row, the method returns null and skips
 * the address query.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.Enterprise;

namespace PermitDataLayer.Dao.sql
{
    public partial class EntClientDaoSql : EntClientDao
    {
        /// <summary>
        /// The LATERAL subquery picks one business row per client, the one with the highest UID1
        /// for the CAN, and LEFT JOIN ON TRUE keeps the client when it has none, leaving the B
        /// columns NULL. COALESCE turns a missing TIN into 0 so that Convert.ToInt32 never sees
        /// NULL.
        /// </summary>
        private const string SQL_GET_CLIENT_BY_CAN =
            "SELECT C.UID1, C.CAN, C.CLIENT_STATUS, COALESCE(C.TIN, 0) AS TIN, C.RIN_COVE_IND, C.PARENT_RIN, C.NSC_NO, C.NSC_EXEMP_CODE,"
            + " B.BUS_NAME, B.CONTACT_NAME, B.EMAIL_ID, B.BUS_PHONE, B.BUS_PHONE_EXT, B.BUS_FAX, B.CELL_NO FROM dbo.MCS_CLIENT C"
            + " LEFT JOIN LATERAL (SELECT * FROM dbo.MCS_BUS_CLIENT B WHERE B.CAN = C.CAN ORDER BY B.UID1 DESC LIMIT 1) B ON TRUE"
            + " WHERE C.CAN = @CAN ORDER BY C.UID1 DESC";
        private const string SQL_GET_CLIENT_ADDRESSES =
            "SELECT UID1, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JURIS, ZIP, COUNTRY FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @CAN ORDER BY UID1";

        /// <summary>
        /// The client with its business name and addresses; missing parts of an address are empty.
        /// </summary>
        public EntClientDto getEntClientDtoByCan(int can)
        {
            // ParentRin maps NULL to 0 explicitly. BussName is not defaulted, while the other
            // business fields become empty strings. With several client rows, ORDER BY UID1 DESC
            // makes FirstOrDefault keep the newest.
            EntClientDto client = DaoSupport.query(SQL_GET_CLIENT_BY_CAN, reader => new EntClientDto
            {
                uid = Convert.ToInt32(reader["UID1"]),
                can = Convert.ToInt32(reader["CAN"]),
                clientStatus = DaoSupport.text(reader, "CLIENT_STATUS"),
                tin = Convert.ToInt32(reader["TIN"]),
                RinCoveInd = DaoSupport.text(reader, "RIN_COVE_IND"),
                ParentRin = reader["PARENT_RIN"] == DBNull.Value ? 0 : Convert.ToInt64(reader["PARENT_RIN"]),
                NscNo = DaoSupport.text(reader, "NSC_NO"),
                NscExempCode = DaoSupport.text(reader, "NSC_EXEMP_CODE"),
                bussClient = new EntBussClientDto
                {
                    BussName = DaoSupport.text(reader, "BUS_NAME"),
                    contactName = DaoSupport.text(reader, "CONTACT_NAME") ?? "",
                    emailId = DaoSupport.text(reader, "EMAIL_ID") ?? "",
                    busPhone = DaoSupport.text(reader, "BUS_PHONE") ?? "",
                    busPhoneExt = DaoSupport.text(reader, "BUS_PHONE_EXT") ?? "",
                    busFax = DaoSupport.text(reader, "BUS_FAX") ?? "",
                    cellNo = DaoSupport.text(reader, "CELL_NO") ?? ""
                }
            }, "@CAN", can).FirstOrDefault();
            // Skipping the second query here leaves a null result as it is, so no empty client is
            // created for an unknown CAN.
            if (client != null)
            {
                // Addresses are matched by the CAN, not by the client row's UID1, so every address
                // filed under that CAN is attached, lowest UID1 first.
                client.address = DaoSupport.query(SQL_GET_CLIENT_ADDRESSES, reader => new EntClientAddressDto
                {
                    uid = Convert.ToInt32(reader["UID1"]),
                    addrType = DaoSupport.text(reader, "ADDR_TYPE"),
                    addrlineOne = DaoSupport.text(reader, "ADDR_LINE1") ?? "",
                    addrlineTwo = DaoSupport.text(reader, "ADDR_LINE2") ?? "",
                    city = DaoSupport.text(reader, "CITY") ?? "",
                    juris = DaoSupport.text(reader, "JURIS") ?? "",
                    zip = DaoSupport.text(reader, "ZIP") ?? "",
                    country = DaoSupport.text(reader, "COUNTRY") ?? ""
                }, "@CAN", can);
            }
            return client;
        }
    }
}
