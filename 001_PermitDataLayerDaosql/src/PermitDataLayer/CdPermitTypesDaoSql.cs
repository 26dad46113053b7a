/*
 * Holds the column list and row mapper shared by most permit-type queries of this class, plus the
 * two menu queries. Queries append their WHERE clause to SELECT_PERMIT_TYPE, which ends in a space
 * so the text joins cleanly, and pass read to DaoSupport.query to build each CdPermitTypesDto.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenDataLayer.Dao.sql;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class CdPermitTypesDaoSql : CdPermitTypesDao
    {
        private const string SELECT_PERMIT_TYPE =
            "SELECT PT.PERMIT_CD, PT.PERMIT_SEQ_NBR, PT.BASE_JUR, PT.PERMIT_NAME, PT.PERMIT_NAME_F FROM coo.CD_PERMIT_TYPE PT ";
        /// <summary>
        /// The role join matches on PERMIT_CD alone, with no jurisdiction or sequence filter, so
        /// every in-force version of each type linked to the role is returned, across
        /// jurisdictions.
        /// </summary>
        private const string SQL_GET_PERMIT_TYPES_BY_ROLE = SELECT_PERMIT_TYPE
            + "INNER JOIN coo.CD_PERMIT_TYPE_ROLE R ON R.PERMIT_CD = PT.PERMIT_CD "
            + "WHERE R.USER_ROLE = @USER_ROLE AND PT.EFF_DT <= @PROCESS_DT AND (PT.EXP_DT IS NULL OR PT.EXP_DT >= @PROCESS_DT) "
            + "ORDER BY PT.PERMIT_NAME";
        /// <summary>
        /// The correlated subquery keeps one row per code: the highest PERMIT_SEQ_NBR, whether in
        /// force or not, e.g. versions 1, 2 and 3 give only 3.
        /// </summary>
        private const string SQL_GET_PERMIT_TYPES_BY_JURIS = SELECT_PERMIT_TYPE
            + "WHERE PT.BASE_JUR = @BASE_JUR AND PT.PERMIT_SEQ_NBR = "
            + "(SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = PT.BASE_JUR AND PERMIT_CD = PT.PERMIT_CD) "
            + "ORDER BY PT.PERMIT_NAME";

        public List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime date, string role)
        {
            return DaoSupport.query(SQL_GET_PERMIT_TYPES_BY_ROLE, read, "@USER_ROLE", role, "@PROCESS_DT", date.Date);
        }

        public List<CdPermitTypesDto> getPermitTypesMenuList(string baseJuris)
        {
            return DaoSupport.query(SQL_GET_PERMIT_TYPES_BY_JURIS, read, "@BASE_JUR", baseJuris);
        }

        /// <summary>
        /// PERMIT_SEQ_NBR goes through Convert.ToInt32, which throws on a NULL (DBNull) value; the
        /// text columns are left to DaoSupport.text.
        /// </summary>
        private static CdPermitTypesDto read(DbDataReader reader)
        {
            return new CdPermitTypesDto
            {
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitSeqNbr = Convert.ToInt32(reader["PERMIT_SEQ_NBR"]),
                BaseJur = DaoSupport.text(reader, "BASE_JUR"),
                PermitName = DaoSupport.text(reader, "PERMIT_NAME"),
                PermitNameFr = DaoSupport.text(reader, "PERMIT_NAME_F")
            };
        }
    }
}
