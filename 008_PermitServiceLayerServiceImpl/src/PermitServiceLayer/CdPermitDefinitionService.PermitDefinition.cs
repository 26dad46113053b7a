using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitDefinitionService
    {
        /// <summary>
        /// Stores the fees, edits and special-field rule groups of the permit type version of the
        /// context (its PermitCd and PermitSeqNbr), replacing what it had; the definition is complete
        /// when completeDefinition, else pending.
        /// </summary>
        void insertCdPermitDefinition2(SessionContext context, List<PermitDefFeeDto> fees, List<PermitEditsDtoVo> edits,
            List<SpecialFieldBusinessRuleGroupVo> specialFieldRuleGroups, bool completeDefinition);

        /// <summary>
        /// Removes a pending permit type version with all of its definition; a complete one stays.
        /// </summary>
        AppErrors backoutPermitDefinition(string permitCd, int permitSeqNbr, string definitionName);
    }
}
