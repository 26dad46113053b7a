using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class PermitDaoSql
    {
        private const string SQL_GET_PERMIT_HIST =
            "SELECT ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_ISSUE_TS, PERMIT_EFF_DT, PERMIT_EXP_DT"
            + " FROM coo.MCS_PERMIT_ODOW_HIST WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY"
            + " AND SEQ_NBR = @SEQ_NBR AND PERMIT_MM = @PERMIT_MM AND SUP_NBR = @SUP_NBR ORDER BY PERMIT_TS DESC LIMIT 1";

        public ODPermitHistDto getPermitHistDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return DaoSupport.query(SQL_GET_PERMIT_HIST, reader => new ODPermitHistDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCD = DaoSupport.text(reader, "PERMIT_CD"),
                PermitCCYY = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SuppNbr = Convert.ToInt16(reader["SUP_NBR"]),
                PermitNbr = DaoSupport.text(reader, "PERMIT_NBR"),
                PermitIssueTS = reader["PERMIT_ISSUE_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["PERMIT_ISSUE_TS"]),
                PermitEffDT = reader["PERMIT_EFF_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["PERMIT_EFF_DT"]),
                PermitExpDT = reader["PERMIT_EXP_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["PERMIT_EXP_DT"])
            }, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@SEQ_NBR", seqNbr, "@PERMIT_MM", permitMm,
               "@SUP_NBR", supNbr).FirstOrDefault();
        }
    }
}
