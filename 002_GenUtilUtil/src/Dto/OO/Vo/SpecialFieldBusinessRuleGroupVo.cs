using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A special-field business rule group (coo.MCS_PERMIT_SF_RULE_GROUP): a serialized rule group and
    /// the field rules applied when it holds; Status D deleted.
    /// </summary>
    public class SpecialFieldBusinessRuleGroupVo
    {
        public int GroupId { get; set; }
        public string Status { get; set; } = "";
        public string SerializePermitRuleGroupVo { get; set; } = "";
        public List<SpecialFieldBusinessRuleVo> SpecialFieldBusinessRuleVos { get; set; } = new List<SpecialFieldBusinessRuleVo>();
    }
}
