/*
 * Reads and rewrites the edits of one permit type version in coo.MCS_PERMIT_EDITS, keyed by base
 * jurisdiction, permit code and version number. Reading can leave out edits marked D. Writing
 * deletes all of the version's edits, then inserts the given list afresh, numbered from 1 in list
 * order.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitEditsDaoSql : McsPermitEditsDao
    {
        private const string SQL_GET_EDITS =
            "SELECT EDIT_ID, EDIT_TYPE, EDIT_STATUS, MESSAGE_E, MESSAGE_F, RULE_GROUP, DYNAMIC_CODE FROM coo.MCS_PERMIT_EDITS "
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR "
            + "AND (@EXCLUDE_DELETED = FALSE OR COALESCE(EDIT_STATUS, '') <> 'D') ORDER BY EDIT_ID";
        private const string SQL_DELETE_EDITS =
            "DELETE FROM coo.MCS_PERMIT_EDITS WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        private const string SQL_INSERT_EDIT =
            "INSERT INTO coo.MCS_PERMIT_EDITS (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, EDIT_ID, EDIT_TYPE, EDIT_STATUS, MESSAGE_E, MESSAGE_F, "
            + "RULE_GROUP, DYNAMIC_CODE) VALUES (@BASE_JUR, @PERMIT_CD, @PERMIT_SEQ_NBR, @EDIT_ID, @EDIT_TYPE, @EDIT_STATUS, @MESSAGE_E, "
            + "@MESSAGE_F, @RULE_GROUP, @DYNAMIC_CODE)";

        public List<PermitEditsDtoVo> getPermitEdits(string baseJuris, string permitCd, int permitSeqNbr, bool excludeDeleted)
        {
            // Null text columns become empty strings, so no text field of the result is null.
            return DaoSupport.query(SQL_GET_EDITS, reader => new PermitEditsDtoVo
            {
                EditId = Convert.ToInt32(reader["EDIT_ID"]),
                EditType = DaoSupport.text(reader, "EDIT_TYPE") ?? "",
                EditStatus = DaoSupport.text(reader, "EDIT_STATUS") ?? "",
                MessageE = DaoSupport.text(reader, "MESSAGE_E") ?? "",
                MessageF = DaoSupport.text(reader, "MESSAGE_F") ?? "",
                SerializePermitRuleGroupVo = DaoSupport.text(reader, "RULE_GROUP") ?? "",
                DynamicCode = DaoSupport.text(reader, "DYNAMIC_CODE") ?? ""
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr, "@EXCLUDE_DELETED", excludeDeleted);
        }

        /// <summary>
        /// Old ids are not kept; the list order decides the new ones. A list [X, Y] saved over ids
        /// 4 and 7 comes back as 1 and 2. EditId on the dtos is not used, and an empty list clears
        /// the version.
        /// </summary>
        public void replacePermitEdits(string baseJuris, string permitCd, int permitSeqNbr, List<PermitEditsDtoVo> edits)
        {
            DaoSupport.execute(SQL_DELETE_EDITS, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
            for (int i = 0; i < edits.Count; i++)
            {
                PermitEditsDtoVo edit = edits[i];
                DaoSupport.execute(SQL_INSERT_EDIT, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr,
                    "@EDIT_ID", i + 1, "@EDIT_TYPE", edit.EditType, "@EDIT_STATUS", edit.EditStatus, "@MESSAGE_E", edit.MessageE,
                    "@MESSAGE_F", edit.MessageF, "@RULE_GROUP", edit.SerializePermitRuleGroupVo, "@DYNAMIC_CODE", edit.DynamicCode);
            }
        }
    }
}
