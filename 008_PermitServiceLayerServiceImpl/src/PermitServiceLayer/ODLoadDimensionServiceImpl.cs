using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODLoadDimensionServiceImpl : ODLoadDimensionService
    {
        public McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int ldUid)
        {
            return odowDaoFactory.getODLoadDimensionDao().fetchLoadDimensionRecord(ldUid);
        }

        public void ValidateAxleDetails(AppErrors appErrors, AppErrors overridableErrors, AppErrors appWarnings, bool isRenewal, string axleDescription,
            int nbrOfAxlePwrUnit, int axleCount, List<PermitLoadChartValDtoVo> loadChart, string vceFileNbr, string vceWeightType, string loadType,
            List<PermitRuleParamVo> ruleParams, int axleWgtCount, List<PermitAxleWgtDtoVo> axleWeights, ODSupplementDto supplementDto)
        {
            if (axleWgtCount == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", axleDescription.TrimEnd(' ', ':')));
            }
        }

        /// <summary>
        /// The permit types' edit rules (the rule sets of SpecialConditionService) are not part of
        /// the first commit, so no rule adds a message.
        /// </summary>
        public void validateEditsForLoadDimensionPage(AppErrors appErrors, AppErrors appWarnings, SessionContext context, int axleCount, AppErrors overridableErrors,
            string vceFileNbrOrWeightType, string vceFileNbr, McsPermitOdowLoadDimDto loadDimDto, List<PermitRuleParamVo> ruleParams,
            List<PermitAxleWgtDtoVo> axleWeights, List<PermitLoadChartValDtoVo> loadChart, int nbrOfAxlePwrUnit, string loadTypeQuantity,
            string totalReqWeight1, string totalReqWeight2, ODSupplementDto supplementDto)
        {
        }

        /// <summary>
        /// The XML validation rules of the permit types are not part of the first commit, so none
        /// adds a message.
        /// </summary>
        public void ValidateXmlValidationForLoadDimensionPage(AppErrors appErrors, AppErrors appWarnings, McsPermitOdowLoadDimDto loadDimDto)
        {
        }
    }
}
