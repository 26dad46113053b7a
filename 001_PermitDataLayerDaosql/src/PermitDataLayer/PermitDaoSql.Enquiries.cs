/*
 * Lists the history rows of one supplement, newest PERMIT_TS first, mapping each with the read
 * method of PermitDaoSql.cs.
 */
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class PermitDaoSql
    {
        /// <summary>
        /// SELECT * relies on the history table having every column that read takes by name.
        /// </summary>
        private const string SQL_GET_PERMIT_HIST = "SELECT * FROM coo.MCS_PERMIT_ODOW_HIST"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR"
            + " AND PERMIT_MM = @PERMIT_MM AND SUP_NBR = @SUP_NBR ORDER BY PERMIT_TS DESC";

        public List<ODPermitDto> getPermitHistDtos(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return DaoSupport.query(SQL_GET_PERMIT_HIST, read, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy,
                "@SEQ_NBR", seqNbr, "@PERMIT_MM", permitMm, "@SUP_NBR", supNbr);
        }
    }
}
