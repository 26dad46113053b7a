using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitSpecialFieldValueServiceImpl : PermitSpecialFieldValueService
    {
        public List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr,
            int screenId, int userControlId, short permitMm)
        {
            return odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldValueList(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, screenId, userControlId, permitMm);
        }

        public void ValidatePermitSpecialFieldValueDtoVO(List<PermitSpecialFieldValueDtoVO> values, AppErrors appErrors)
        {
            foreach (PermitSpecialFieldValueDtoVO value in values)
            {
                if (value.MandatoryF == "Y" && StringUtil.isEmptyTrim(value.FieldValue))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", value.FieldName));
                }
            }
        }

        public void validateYearOfManufectureandMonth(AppErrors appErrors, List<PermitSpecialFieldValueDtoVO> values)
        {
            foreach (PermitSpecialFieldValueDtoVO value in values)
            {
                int number;
                bool isNumber = int.TryParse(value.FieldValue, out number);
                if ((StringUtil.equalsIgnoreCase(value.FieldName, "YEAR OF MANUFACTURE") && !(isNumber && number >= 1900 && number <= DateTime.Today.Year + 1))
                    || (StringUtil.equalsIgnoreCase(value.FieldName, "MONTH OF MANUFACTURE") && !(isNumber && number >= 1 && number <= 12)))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", value.FieldName));
                }
            }
        }

        /// <summary>
        /// The permit types' edit rules (the rule sets of SpecialConditionService) are not part of
        /// the first commit, so no rule adds a message.
        /// </summary>
        public void validateEdits(AppErrors appErrors, AppErrors overridableErrors, AppErrors appWarnings, SessionContext context, int modelYear,
            List<PermitRuleParamVo> ruleParams, ODSupplementDto supplementDto)
        {
        }
    }
}
