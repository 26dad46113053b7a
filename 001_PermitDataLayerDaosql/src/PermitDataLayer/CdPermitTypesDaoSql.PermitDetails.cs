/*
 * Fetches the version of one permit type that is in force on a date; when several versions are in
 * force, the descending sequence order makes FirstOrDefault return the highest, and it returns
 * null when none is.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class CdPermitTypesDaoSql
    {
        private const string SQL_GET_PERMIT_TYPE_IN_FORCE = SELECT_PERMIT_TYPE
            + "WHERE PT.BASE_JUR = @BASE_JUR AND PT.PERMIT_CD = @PERMIT_CD AND PT.EFF_DT <= @PROCESS_DT"
            + " AND (PT.EXP_DT IS NULL OR PT.EXP_DT >= @PROCESS_DT) ORDER BY PT.PERMIT_SEQ_NBR DESC";

        public CdPermitTypesDto getCdPermitTypesDtoInForce(string baseJuris, string permitCd, DateTime date)
        {
            return DaoSupport.query(SQL_GET_PERMIT_TYPE_IN_FORCE, read, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PROCESS_DT", date.Date).FirstOrDefault();
        }
    }
}
