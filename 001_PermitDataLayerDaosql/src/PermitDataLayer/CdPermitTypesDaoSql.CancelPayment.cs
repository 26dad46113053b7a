using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class CdPermitTypesDaoSql
    {
        /// <summary>
        /// A version is in force when it took effect on or before the date and has no expiry or
        /// expires on or after it, so both ends are inclusive.
        /// </summary>
        private const string IN_FORCE = "PT.EFF_DT <= @PROCESS_DT AND (PT.EXP_DT IS NULL OR PT.EXP_DT >= @PROCESS_DT)";
        /// <summary>
        /// Lists each permit type of one jurisdiction that is in force on the date, in its
        /// highest-numbered in-force version, sorted by name; a newer version not yet in force does
        /// not hide an older one that is.
        /// </summary>
        private const string SQL_GET_PERMIT_TYPES_IN_FORCE = SELECT_PERMIT_TYPE
            + "WHERE PT.BASE_JUR = @BASE_JUR AND " + IN_FORCE + " AND PT.PERMIT_SEQ_NBR = "
            + "(SELECT MAX(PT1.PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE PT1 WHERE PT1.BASE_JUR = PT.BASE_JUR AND PT1.PERMIT_CD = PT.PERMIT_CD"
            + " AND PT1.EFF_DT <= @PROCESS_DT AND (PT1.EXP_DT IS NULL OR PT1.EXP_DT >= @PROCESS_DT)) "
            + "ORDER BY PT.PERMIT_NAME";

        public List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime date)
        {
            // date.Date drops the time of day, so a date of 14:30 compares the same as midnight
            // against EFF_DT and EXP_DT.
            return DaoSupport.query(SQL_GET_PERMIT_TYPES_IN_FORCE, read, "@BASE_JUR", baseJuris, "@PROCESS_DT", date.Date);
        }
    }
}
