using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitGenUtil.Util.SpecConditionConstants
{
    /// <summary>A rule set read from the permit rules file: its reference code, common part and conditions.</summary>
    public class XmlValBase
    {
        public string RefCode { get; set; }
        public XMLValCommonVO XMLValCommonVOObj { get; set; }
        public List<XMLRuleConditionVO> Conditions { get; set; }
        /// <summary>The codes the rule set lists (its Code elements).</summary>
        public List<string> CodeList { get; set; }
    }
}
