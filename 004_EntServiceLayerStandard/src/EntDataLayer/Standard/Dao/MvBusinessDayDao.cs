using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The business days of the locations (MV_BUSINESS_DAY).</summary>
    public class MvBusinessDayDao : DaoBase
    {
        private const string SQL_COLUMNS = "SELECT b.LOC_ID, l.LOC_NAME, b.BUS_DT, b.STATUS_IND, b.BUS_FL_AMT, b.US_BUS_FL_AMT FROM dbo.MV_BUSINESS_DAY b"
            + " LEFT JOIN dbo.CD_LOCATION l ON l.LOC_ID = b.LOC_ID WHERE b.LOC_ID = @locId";

        /// <summary>The location's business day of busDt in one of the statuses; without a date (MinValue), its days in them, latest first.</summary>
        public List<MvBusinessDayDto> getBusinessDays(string locId, DateTime busDt, string[] statuses)
        {
            return Query<MvBusinessDayDto>(SQL_COLUMNS + " AND (@anyDate OR b.BUS_DT = @busDt) AND b.STATUS_IND = ANY(@statuses) ORDER BY b.BUS_DT DESC",
                "locId", locId, "anyDate", busDt == DateTime.MinValue, "busDt", busDt.Date, "statuses", statuses);
        }

        /// <summary>The location's business days after busDt, the next first.</summary>
        public List<MvBusinessDayDto> getLaterBusinessDays(string locId, DateTime busDt)
        {
            return Query<MvBusinessDayDto>(SQL_COLUMNS + " AND b.BUS_DT > @busDt ORDER BY b.BUS_DT", "locId", locId, "busDt", busDt.Date);
        }

        public void updateStatus(MvBusinessDayDto businessDay, string userId)
        {
            Execute("UPDATE dbo.MV_BUSINESS_DAY SET STATUS_IND = @StatusInd, LAST_UPD_USERID = @userId, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE LOC_ID = @LocId AND BUS_DT = @BusDt",
                businessDay, "userId", userId);
        }
    }
}
