using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The rule sets (coo.MCS_PERMIT_RULESET): XML rules by where they are kept, when they run and id.
    /// </summary>
    public interface McsPermitRulesetDao
    {
        /// <summary>The rule sets' XML texts, in id order.</summary>
        List<string> getRulesetXml(string collectionElement, string executionType, int rulesetId);
    }
}
