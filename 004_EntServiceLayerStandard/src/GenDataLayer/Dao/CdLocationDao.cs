/*
 * Reads office location rows from dbo.CD_LOCATION into CdLocationDto objects, for one id or for
 * all rows, sorted by LOC_ID.
 */
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>dbo.CD_LOCATION.</summary>
    public class CdLocationDao : BasicDao
    {
        private const string SQL_COLUMNS = "SELECT LOC_ID, LOC_NAME, OFF_TYPE, DEN_LOG, BANK_CODE_REQ_F FROM dbo.CD_LOCATION";

        /// <summary>The locations with the id (all when blank).</summary>
        public List<CdLocationDto> search(string locId)
        {
            // A null id is sent as an empty string. That makes the first condition true for every
            // row, so all locations come back; any other value must match LOC_ID exactly.
            return query(SQL_COLUMNS + " WHERE (@LOC_ID = '' OR LOC_ID = @LOC_ID) ORDER BY LOC_ID", r => new CdLocationDto
            {
                LocId = get<string>(r, "LOC_ID"),
                LocName = get<string>(r, "LOC_NAME"),
                OffType = get<string>(r, "OFF_TYPE"),
                DenLog = get<string>(r, "DEN_LOG"),
                BankCodeReqF = get<string>(r, "BANK_CODE_REQ_F"),
            }, "LOC_ID", locId ?? string.Empty);
        }
    }
}
