using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface PermitSpecialFieldService
    {
        /// <summary>The special-field rule groups of the version secondSeqNbr, without the deleted ones.</summary>
        List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoExcludeDeleted(string permitCd, string baseJuris, int secondSeqNbr, int permitSeqNbr);

        /// <summary>The special-field rule groups of the permit type version; of the status only, unless empty.</summary>
        List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoByPermit(string baseJuris, string permitCd, int permitSeqNbr, string status);
    }
}
