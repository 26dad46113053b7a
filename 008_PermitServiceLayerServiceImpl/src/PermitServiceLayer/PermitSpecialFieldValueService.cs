using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface PermitSpecialFieldValueService
    {
        /// <summary>The supplement's values of the screen's control.</summary>
        List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr,
            int screenId, int userControlId, short permitMm);

        /// <summary>GEN4223 for each field that must be filled in and is empty.</summary>
        void ValidatePermitSpecialFieldValueDtoVO(List<PermitSpecialFieldValueDtoVO> values, AppErrors appErrors);

        /// <summary>
        /// GEN4251 when the year of manufacture (field "YEAR OF MANUFACTURE") is not a year up to
        /// next year, or the month (field "MONTH OF MANUFACTURE") is not 1 to 12.
        /// </summary>
        void validateYearOfManufectureandMonth(AppErrors appErrors, List<PermitSpecialFieldValueDtoVO> values);

        /// <summary>The SVC page's edits of the permit type (its edit rules).</summary>
        void validateEdits(AppErrors appErrors, AppErrors overridableErrors, AppErrors appWarnings, SessionContext context, int modelYear,
            List<PermitRuleParamVo> ruleParams, ODSupplementDto supplementDto);
    }
}
