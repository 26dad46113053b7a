using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Npgsql;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntClientQueryService : IEntClientQueryService
    {
        private readonly ProgramAreaDao _dao;

        public EntClientQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string getEntClientName(int can)
        {
            return _dao.getClientName(can);
        }

        // The current row of each CAN (its newest UID1).
        private const string SQL_CLIENTS =
            "SELECT C.CAN, C.TIN, C.USDOT_NBR, C.CLIENT_TYPE, C.CLIENT_STATUS, C.REG_TYPE, C.CARRIER_TYPE, C.CRED_LANG_PREF"
            + " FROM dbo.MCS_CLIENT C WHERE C.UID1 = (SELECT MAX(L.UID1) FROM dbo.MCS_CLIENT L WHERE L.CAN = C.CAN)";

        private const string SQL_BUS_CLIENT =
            "SELECT B.BUS_NAME, B.DBA_NAME, B.FIRST_NAME, B.MIDDLE_NAME, B.LAST_NAME, B.NAME_SUFFIX, B.CONTACT_NAME, B.EMAIL_ID,"
            + " B.BUS_PHONE, B.BUS_PHONE_EXT, B.CELL_NO, B.BUS_FAX"
            + " FROM dbo.MCS_BUS_CLIENT B WHERE B.CAN = @CAN ORDER BY B.UID1 DESC LIMIT 1";

        private const string SQL_ADDRESSES =
            "SELECT ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTY, COUNTY_CD, COUNTRY, VALID_ADDRESS_IND, ADD_EFF_DT, ADD_EXP_DT"
            + " FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @CAN ORDER BY ADDR_TYPE DESC";

        // The newest client and business rows of the CAN changed before @BEFORE.
        private const string SQL_CLIENT_HISTORY =
            "SELECT c.CAN, c.TIN, c.USDOT_NBR, b.BUS_NAME, b.DBA_NAME, b.FIRST_NAME, b.MIDDLE_NAME, b.LAST_NAME, b.NAME_SUFFIX, b.EMAIL_ID"
            + " FROM dbo.MCS_CLIENT c LEFT JOIN LATERAL (SELECT * FROM dbo.MCS_BUS_CLIENT b WHERE b.CAN = c.CAN ORDER BY b.UID1 DESC LIMIT 1) b ON TRUE"
            + " WHERE c.CAN = @CAN AND c.LAST_UPD_TS < @BEFORE ORDER BY c.UID1 DESC LIMIT 1";

        /// <summary>The customer with its business (an empty one when it has none) and addresses, or null.</summary>
        public EntClientDto getEntDetalsByCAN(int can)
        {
            EntClientDto client = SqlHelper.Query(SQL_CLIENTS + " AND C.CAN = @CAN", new Dictionary<string, object> { { "CAN", can } }, ToClient).FirstOrDefault();
            if (client != null)
            {
                client.bussClient = getBusinessClientDtoByCan(can) ?? new BusinessClientDto();
                client.address = SqlHelper.Query(SQL_ADDRESSES, new Dictionary<string, object> { { "CAN", can } }, r => new EntClientAddressDto
                {
                    addrType = r.GetString("ADDR_TYPE"), addrlineOne = r.GetString("ADDR_LINE1"), addrlineTwo = r.GetString("ADDR_LINE2"),
                    city = r.GetString("CITY"), juris = r.GetString("JUR"), zip = r.GetString("ZIP"), county = r.GetString("COUNTY"),
                    countyCd = r.GetString("COUNTY_CD"), country = r.GetString("COUNTRY"), ValidAddressInd = r.GetString("VALID_ADDRESS_IND"),
                    addEffDate = r.GetDate("ADD_EFF_DT"), addExpDate = r.GetDate("ADD_EXP_DT"),
                });
            }
            return client;
        }

        public BusinessClientDto getBusinessClientDtoByCan(int can)
        {
            return SqlHelper.Query(SQL_BUS_CLIENT, new Dictionary<string, object> { { "CAN", can } }, r => new BusinessClientDto
            {
                BussName = r.GetString("BUS_NAME"), dbaName = r.GetString("DBA_NAME"), FirstName = r.GetString("FIRST_NAME"),
                MiddleName = r.GetString("MIDDLE_NAME"), LastName = r.GetString("LAST_NAME"), NameSuffix = r.GetString("NAME_SUFFIX"),
                contactName = r.GetString("CONTACT_NAME"), emailId = r.GetString("EMAIL_ID"), busPhone = r.GetString("BUS_PHONE"),
                busPhoneExt = r.GetString("BUS_PHONE_EXT"), cellNo = r.GetString("CELL_NO"), busFax = r.GetString("BUS_FAX"),
            }).FirstOrDefault();
        }

        public List<EntClientDto> searchTinEntClientDtoWithAllStatus(int tin)
        {
            return SqlHelper.Query(SQL_CLIENTS + " AND C.TIN = @TIN ORDER BY C.CAN", new Dictionary<string, object> { { "TIN", tin } }, ToClient);
        }

        public List<EntClientDto> entClientDtosbyClientType(string clientType)
        {
            List<EntClientDto> clients = SqlHelper.Query(SQL_CLIENTS + " AND C.CLIENT_TYPE = @CLIENT_TYPE AND C.CLIENT_STATUS = 'A' ORDER BY C.CAN",
                new Dictionary<string, object> { { "CLIENT_TYPE", clientType } }, ToClient);
            clients.ForEach(c => c.bussClient = getBusinessClientDtoByCan(c.can));
            return clients;
        }

        public EntClientDto searchEntClientUsingHistory(int can, string effectiveDate)
        {
            DateTime before = StringUtil.ConvertToDateTime(effectiveDate).AddDays(1);
            return SqlHelper.Query(SQL_CLIENT_HISTORY, new Dictionary<string, object> { ["CAN"] = can, ["BEFORE"] = before }, reader => new EntClientDto
            {
                can = reader.GetInt("CAN"),
                tin = reader.GetInt("TIN"),
                usdotNo = reader.GetInt("USDOT_NBR"),
                bussClient = new BusinessClientDto
                {
                    BussName = reader.GetString("BUS_NAME"), dbaName = reader.GetString("DBA_NAME"), FirstName = reader.GetString("FIRST_NAME"),
                    MiddleName = reader.GetString("MIDDLE_NAME"), LastName = reader.GetString("LAST_NAME"), NameSuffix = reader.GetString("NAME_SUFFIX"),
                    emailId = reader.GetString("EMAIL_ID"),
                },
            }).FirstOrDefault();
        }

        private static EntClientDto ToClient(NpgsqlDataReader r)
        {
            return new EntClientDto
            {
                can = r.GetInt("CAN"), tin = r.GetInt("TIN"), usdotNo = r.GetInt("USDOT_NBR"), clientType = r.GetString("CLIENT_TYPE"), clientStatus = r.GetString("CLIENT_STATUS"),
                regType = r.GetString("REG_TYPE"), carrierType = r.GetString("CARRIER_TYPE"), CredLangPref = r.GetString("CRED_LANG_PREF"),
            };
        }
    }
}
