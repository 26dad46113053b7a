/*
 * Returns the XML texts of the rule sets that match element, execution type and id, one string per
 * row, ordered by SEQ_NBR.
 */
using System.Collections.Generic;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitRulesetDaoSql : McsPermitRulesetDao
    {
        private const string SQL_GET_RULESETS =
            "SELECT RULE_XML FROM coo.MCS_PERMIT_RULESET WHERE COLLECTION_ELEMENT = @COLLECTION_ELEMENT"
            + " AND EXECUTION_TYPE = @EXECUTION_TYPE AND RULESET_ID = @RULESET_ID ORDER BY SEQ_NBR";

        public List<string> getRulesetXml(string collectionElement, string executionType, int rulesetId)
        {
            // Each row becomes its RULE_XML text as DaoSupport.text gives it, with no empty-string
            // fallback.
            return DaoSupport.query(SQL_GET_RULESETS, reader => DaoSupport.text(reader, "RULE_XML"),
                "@COLLECTION_ELEMENT", collectionElement, "@EXECUTION_TYPE", executionType, "@RULESET_ID", rulesetId);
        }
    }
}
