using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public partial interface ODLoadDimensionService
    {
        /// <summary>The load and dimensions record; null when there is none.</summary>
        McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int ldUid);

        /// <summary>The axle group's edits: an axle group with no weights is an error (GEN4223).</summary>
        void ValidateAxleDetails(AppErrors appErrors, AppErrors overridableErrors, AppErrors appWarnings, bool isRenewal, string axleDescription,
            int nbrOfAxlePwrUnit, int axleCount, List<PermitLoadChartValDtoVo> loadChart, string vceFileNbr, string vceWeightType, string loadType,
            List<PermitRuleParamVo> ruleParams, int axleWgtCount, List<PermitAxleWgtDtoVo> axleWeights, ODSupplementDto supplementDto);

        /// <summary>The load and dimension page's edits of the permit type (its edit rules).</summary>
        void validateEditsForLoadDimensionPage(AppErrors appErrors, AppErrors appWarnings, SessionContext context, int axleCount, AppErrors overridableErrors,
            string vceFileNbrOrWeightType, string vceFileNbr, McsPermitOdowLoadDimDto loadDimDto, List<PermitRuleParamVo> ruleParams,
            List<PermitAxleWgtDtoVo> axleWeights, List<PermitLoadChartValDtoVo> loadChart, int nbrOfAxlePwrUnit, string loadTypeQuantity,
            string totalReqWeight1, string totalReqWeight2, ODSupplementDto supplementDto);

        /// <summary>The load and dimension record's checks of the permit type's XML validation rules.</summary>
        void ValidateXmlValidationForLoadDimensionPage(AppErrors appErrors, AppErrors appWarnings, McsPermitOdowLoadDimDto loadDimDto);
    }
}
