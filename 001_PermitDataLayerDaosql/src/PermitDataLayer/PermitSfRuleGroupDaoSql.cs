/*
 * Loads and replaces the special-field rule groups of a permit type version together with their
 * per-field rules. Reading runs two queries on the same version key, one for the groups and one
 * for every rule of the version, then attaches the rules to groups in memory by GroupId. Writing
 * clears the rules and groups of the version and inserts them again from the given objects. Rule
 * flags are stored as Y/N text and read back as booleans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    public class PermitSfRuleGroupDaoSql : PermitSfRuleGroupDao
    {
        private const string KEY = "BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        private const string SQL_GET_GROUPS =
            "SELECT GROUP_ID, STATUS, RULE_GROUP FROM coo.MCS_PERMIT_SF_RULE_GROUP WHERE " + KEY
            + " AND (@EXCLUDE_DELETED = FALSE OR COALESCE(STATUS, '') <> 'D') ORDER BY GROUP_ID";
        private const string SQL_GET_RULES =
            "SELECT GROUP_ID, FIELD_ID, REQUIRED_F, VISIBLE_F, ENABLED_F FROM coo.MCS_PERMIT_SF_RULE WHERE " + KEY + " ORDER BY FIELD_ID";
        private const string SQL_DELETE_RULES = "DELETE FROM coo.MCS_PERMIT_SF_RULE WHERE " + KEY;
        private const string SQL_DELETE_GROUPS = "DELETE FROM coo.MCS_PERMIT_SF_RULE_GROUP WHERE " + KEY;
        private const string SQL_INSERT_GROUP =
            "INSERT INTO coo.MCS_PERMIT_SF_RULE_GROUP (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, GROUP_ID, STATUS, RULE_GROUP) "
            + "VALUES (@BASE_JUR, @PERMIT_CD, @PERMIT_SEQ_NBR, @GROUP_ID, @STATUS, @RULE_GROUP)";
        private const string SQL_INSERT_RULE =
            "INSERT INTO coo.MCS_PERMIT_SF_RULE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, GROUP_ID, FIELD_ID, REQUIRED_F, VISIBLE_F, ENABLED_F) "
            + "VALUES (@BASE_JUR, @PERMIT_CD, @PERMIT_SEQ_NBR, @GROUP_ID, @FIELD_ID, @REQUIRED_F, @VISIBLE_F, @ENABLED_F)";

        public List<SpecialFieldBusinessRuleGroupVo> getRuleGroups(string baseJuris, string permitCd, int permitSeqNbr, bool excludeDeleted)
        {
            // Null STATUS and RULE_GROUP become empty strings, so callers never get null in these
            // two properties.
            List<SpecialFieldBusinessRuleGroupVo> groups = DaoSupport.query(SQL_GET_GROUPS, reader => new SpecialFieldBusinessRuleGroupVo
            {
                GroupId = Convert.ToInt32(reader["GROUP_ID"]),
                Status = DaoSupport.text(reader, "STATUS") ?? "",
                SerializePermitRuleGroupVo = DaoSupport.text(reader, "RULE_GROUP") ?? ""
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr, "@EXCLUDE_DELETED", excludeDeleted);
            // Rules are fetched for the whole version whatever the group status, and rules of a
            // group dropped by the status filter are never attached. Any flag other than Y,
            // including NULL, reads as false.
            var rules = DaoSupport.query(SQL_GET_RULES, reader => new
            {
                GroupId = Convert.ToInt32(reader["GROUP_ID"]),
                Rule = new SpecialFieldBusinessRuleVo
                {
                    FieldId = Convert.ToInt32(reader["FIELD_ID"]),
                    Required = DaoSupport.text(reader, "REQUIRED_F") == "Y",
                    Visible = DaoSupport.text(reader, "VISIBLE_F") == "Y",
                    Enabled = DaoSupport.text(reader, "ENABLED_F") == "Y"
                }
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
            foreach (SpecialFieldBusinessRuleGroupVo group in groups)
            {
                // Each group gets a new list, empty when it has no rules, and Where keeps the
                // FIELD_ID order of the rule query.
                group.SpecialFieldBusinessRuleVos = rules.Where(r => r.GroupId == group.GroupId).Select(r => r.Rule).ToList();
            }
            return groups;
        }

        public void replaceRuleGroups(string baseJuris, string permitCd, int permitSeqNbr, List<SpecialFieldBusinessRuleGroupVo> groups)
        {
            // Rules are deleted before their groups, and each group is inserted before its rules,
            // so at no step does a rule row exist without its group row. An empty groups list
            // leaves the version with none.
            DaoSupport.execute(SQL_DELETE_RULES, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
            DaoSupport.execute(SQL_DELETE_GROUPS, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
            foreach (SpecialFieldBusinessRuleGroupVo group in groups)
            {
                DaoSupport.execute(SQL_INSERT_GROUP, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr,
                    "@GROUP_ID", group.GroupId, "@STATUS", group.Status, "@RULE_GROUP", group.SerializePermitRuleGroupVo);
                foreach (SpecialFieldBusinessRuleVo rule in group.SpecialFieldBusinessRuleVos)
                {
                    DaoSupport.execute(SQL_INSERT_RULE, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr,
                        "@GROUP_ID", group.GroupId, "@FIELD_ID", rule.FieldId, "@REQUIRED_F", rule.Required ? "Y" : "N",
                        "@VISIBLE_F", rule.Visible ? "Y" : "N", "@ENABLED_F", rule.Enabled ? "Y" : "N");
                }
            }
        }
    }
}
