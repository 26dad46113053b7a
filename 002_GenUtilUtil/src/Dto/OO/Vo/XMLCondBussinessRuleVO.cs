using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>A permit rule set: it holds when all its conditions hold for the rule parameters.</summary>
    public class XMLCondBussinessRuleVO
    {
        public XMLValCommonVO XMLValCommonVOObj { get; set; }
        public List<XMLRuleVO> Conditions { get; set; }
    }
}
