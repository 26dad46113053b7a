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

        // The newest client and business rows of the CAN changed before @BEFORE.
        private const string SQL_CLIENT =
            "SELECT c.CAN, c.TIN, c.USDOT_NBR, b.BUS_NAME, b.DBA_NAME, b.FIRST_NAME, b.MIDDLE_NAME, b.LAST_NAME, b.NAME_SUFFIX, b.EMAIL_ID"
            + " FROM dbo.MCS_CLIENT c LEFT JOIN LATERAL (SELECT * FROM dbo.MCS_BUS_CLIENT b WHERE b.CAN = c.CAN ORDER BY b.UID1 DESC LIMIT 1) b ON TRUE"
            + " WHERE c.CAN = @CAN AND c.LAST_UPD_TS < @BEFORE ORDER BY c.UID1 DESC LIMIT 1";

        public EntClientDto getEntDetalsByCAN(int can)
        {
            return Find(can, DateTime.MaxValue);
        }

        public EntClientDto searchEntClientUsingHistory(int can, string effectiveDate)
        {
            return Find(can, StringUtil.ConvertToDateTime(effectiveDate).AddDays(1));
        }

        private static EntClientDto Find(int can, DateTime before)
        {
            return SqlHelper.Query(SQL_CLIENT, new Dictionary<string, object> { ["CAN"] = can, ["BEFORE"] = before }, Map).FirstOrDefault();
        }

        private static EntClientDto Map(NpgsqlDataReader reader)
        {
            return new EntClientDto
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
            };
        }
    }
}
