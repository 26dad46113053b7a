using System.Collections.Generic;
using System.Xml.Linq;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public partial interface SpecialConditionService
    {
        /// <summary>
        /// The rule sets kept under collectionElement that run at executionType, of the id; empty when
        /// there is none (the callers pass false for the last argument).
        /// </summary>
        List<XElement> GetRulsetCollection(string collectionElement, string executionType, int rulesetId, bool isInternal);

        /// <summary>The edit rule of the rule set, its message in the user's language.</summary>
        XMLEditBusinessRuleVO XEelementToXMLEditBusinessRuleVO(XElement ruleset, SessionContext context);

        /// <summary>
        /// Sets isRuleValidated when every condition of the rule holds for the values (a condition on a
        /// value not given does not hold). The errors of values that are not numbers (GEN4147).
        /// </summary>
        AppErrors ValidateXMLEditBusinessRuleVO(XMLEditBusinessRuleVO rule, List<PermitRuleParamVo> values, ref bool isRuleValidated);
    }
}
