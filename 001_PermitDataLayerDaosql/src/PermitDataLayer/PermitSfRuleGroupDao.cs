using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The special-field rule groups of permit type versions (coo.MCS_PERMIT_SF_RULE_GROUP) with their
    /// field rules (coo.MCS_PERMIT_SF_RULE).
    /// </summary>
    public interface PermitSfRuleGroupDao
    {
        /// <summary>The groups of the version; without the deleted ones (status D) when excludeDeleted.</summary>
        List<SpecialFieldBusinessRuleGroupVo> getRuleGroups(string baseJuris, string permitCd, int permitSeqNbr, bool excludeDeleted);

        /// <summary>Replaces the groups and field rules of the version.</summary>
        void replaceRuleGroups(string baseJuris, string permitCd, int permitSeqNbr, List<SpecialFieldBusinessRuleGroupVo> groups);
    }
}
