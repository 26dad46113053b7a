/*
 * Lists the condition ids linked to one permit type version, in ascending COND_ID order, mapping
 * each row inline to a dto.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitCondLnkDefDaoSql : McsPermitCondLnkDefDao
    {
        private const string SQL_GET_CONDITIONS =
            "SELECT PERMIT_CD, PERMIT_SEQ_NBR, COND_ID FROM coo.MCS_PERMIT_COND_LNK_DEF WHERE PERMIT_CD = @PERMIT_CD"
            + " AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR ORDER BY COND_ID";

        public List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCd, int permitSeqNbr)
        {
            // The two key columns are read back from the row, so every dto repeats the arguments
            // and only CondId differs between items.
            return DaoSupport.query(SQL_GET_CONDITIONS, reader => new McsPermitCondLnkDefDto
            {
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitSeqNbr = Convert.ToInt32(reader["PERMIT_SEQ_NBR"]),
                CondId = Convert.ToInt32(reader["COND_ID"])
            }, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
        }
    }
}
