using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitGenUtil.Util
{
    /// <summary>
    /// Where a rule set is kept (coo.MCS_PERMIT_RULESET.COLLECTION_ELEMENT, or the collections of the
    /// permit rules file) and when it runs (EXECUTION_TYPE); and the rule sets read from the permit rules
    /// file (the Billing page imports this class and XmlValidation with <c>using static</c>).
    /// </summary>
    public static class SpecConditionConstants
    {
        public static class XmlValidation
        {
            public static class XmlCollectionElement
            {
                /// <summary>The permit types' rule sets.</summary>
                public const string PERMIT_RULESET = "PERMIT_RULESET";
                /// <summary>The collections of rule sets in the permit rules file (their element names).</summary>
                public const string Billing = "Billing";
                public const string RULE_COLLECTION = "RULE_COLLECTION";
                /// <summary>The load and dimension page's rule sets: limits (CONFIG), load checks, VCE weights.</summary>
                public const string CONFIG = "CONFIG";
                public const string XmlValidation = "XmlValidation";
                public const string VceWeight = "VceWeight";
                public const string VceWeightPowerUntit = "VceWeightPowerUntit";
            }

            public static class ExecutionType
            {
                /// <summary>Edits of the entered values.</summary>
                public const string XMLEDIT = "XMLEDIT";
                /// <summary>When a rule set of the permit rules file runs (its ExecutionType attribute).</summary>
                public const string WAIVE_FEE = "WAIVE_FEE";
                public const string INTERNAL = "INTERNAL";
                /// <summary>The load and dimension page's: limits, load checks, checks after an entry.</summary>
                public const string Ring1 = "Ring1";
                public const string Rule = "Rule";
                public const string POST_RULE = "POST_RULE";
            }

            /// <summary>The generic rule sets (imported by the Billing page; nothing of it is used).</summary>
            public static class GenericValidation
            {
            }
        }

        /// <summary>A rule set read from the permit rules file: its reference code, common part and conditions.</summary>
        public class XmlValBase
        {
            public string RefCode { get; set; }
            public XMLValCommonVO XMLValCommonVOObj { get; set; }
            public List<XMLRuleVO> Conditions { get; set; }
            /// <summary>The codes the rule set lists (its Code elements).</summary>
            public List<string> CodeList { get; set; }
        }

        /// <summary>A rule set naming the documents a transaction needs (its Code elements are document names).</summary>
        public class XMLDocBussinessRuleVO : XmlValBase
        {
            public List<string> DocumentCodeList
            {
                get { return CodeList; }
            }
        }

        /// <summary>A rule set whose codes apply when its conditions hold.</summary>
        public class XMLGenericBussinessRuleVO : XmlValBase
        {
        }
    }
}
