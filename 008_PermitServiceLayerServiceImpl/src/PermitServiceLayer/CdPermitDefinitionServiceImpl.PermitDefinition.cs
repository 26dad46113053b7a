/*
 * Writes and backs out a permit type version's definition, always under the configured base
 * jurisdiction rather than one passed in. insertCdPermitDefinition2 first sets each fee's
 * operation and category, then replaces fees, edits and rule groups, and sets the version's status
 * only after all three replacements return. backoutPermitDefinition clears the same three parts
 * and then the version row, but only for the latest version while it is still pending.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class CdPermitDefinitionServiceImpl
    {
        public void insertCdPermitDefinition2(SessionContext context, List<PermitDefFeeDto> fees, List<PermitEditsDtoVo> edits,
            List<SpecialFieldBusinessRuleGroupVo> specialFieldRuleGroups, bool completeDefinition)
        {
            string baseJuris = ODOWSettings.BaseJuris;
            // The caller's fee objects are changed in place; a null or empty FeeCalLogic gives F,
            // any other value D.
            foreach (PermitDefFeeDto fee in fees)
            {
                // A fee with fee logic is dynamic; its category is its fee type's.
                fee.FeeOperation = string.IsNullOrEmpty(fee.FeeCalLogic) ? "F" : "D";
                // One fee-type lookup per fee; a type with no row gives a null category rather
                // than an error.
                CdPermitFeeTypeDto feeType = odowDaoFactory.getPermitDefFeeDao().getCdPermitFeeTypeDto(fee.FeeType);
                fee.FeeCategory = feeType == null ? null : feeType.FeeCat;
            }
            odowDaoFactory.getPermitDefFeeDao().replacePermitDefFees(baseJuris, context.PermitCd, context.PermitSeqNbr, fees);
            odowDaoFactory.getMcsPermitEditsDao().replacePermitEdits(baseJuris, context.PermitCd, context.PermitSeqNbr, edits);
            odowDaoFactory.getPermitSfRuleGroupDao().replaceRuleGroups(baseJuris, context.PermitCd, context.PermitSeqNbr, specialFieldRuleGroups);
            odowDaoFactory.getCdPermitTypesDao().updateTransStatus(baseJuris, context.PermitCd, context.PermitSeqNbr,
                completeDefinition ? ODOWConstants.Status.COMPLETE : ODOWConstants.Status.PENDING);
        }

        public AppErrors backoutPermitDefinition(string permitCd, int permitSeqNbr, string definitionName)
        {
            string baseJuris = ODOWSettings.BaseJuris;
            CdPermitTypesDto latest = odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDtoLeatest(baseJuris, permitCd);
            // Does nothing for an older version, a complete one or an unknown code; e.g. with
            // latest sequence 3 pending, a call for 2 removes nothing.
            if (latest != null && latest.PermitSeqNbr == permitSeqNbr && latest.TransStatusInd == ODOWConstants.Status.PENDING)
            {
                odowDaoFactory.getPermitDefFeeDao().deletePermitDefFees(baseJuris, permitCd, permitSeqNbr);
                // Edits and rule groups are cleared by replacing them with empty lists; the
                // pending type row is deleted last.
                odowDaoFactory.getMcsPermitEditsDao().replacePermitEdits(baseJuris, permitCd, permitSeqNbr, new List<PermitEditsDtoVo>());
                odowDaoFactory.getPermitSfRuleGroupDao().replaceRuleGroups(baseJuris, permitCd, permitSeqNbr, new List<SpecialFieldBusinessRuleGroupVo>());
                odowDaoFactory.getCdPermitTypesDao().deletePendingPermitType(baseJuris, permitCd, permitSeqNbr);
            }
            // Always an empty AppErrors, whether or not anything was removed.
            return new AppErrors();
        }
    }
}
