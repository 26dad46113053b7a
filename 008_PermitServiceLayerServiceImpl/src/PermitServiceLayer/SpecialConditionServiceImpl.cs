/*
 * Serves a permit type's linked conditions from the DAO, tells whether a name belongs to the
 * version's special fields, and checks a VIN. validateVIN finds the VIN among the special field
 * values, checks its form and, from its tenth character, sets the model year, which the caller
 * passes by reference and which stays unchanged when the code is not found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;
using AppError = Utility.Standard.Util.AppError;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {
        /// <summary>The model year codes of the VIN's 10th character, from 2001 on (a 30-year cycle).</summary>
        private const string ModelYearCodes = "123456789ABCDEFGHJKLMNPRSTVWXY";

        public List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCd, int permitSeqNbr)
        {
            return odowDaoFactory.getMcsPermitCondLnkDefDao().getMcsPermitCondLnkDefDto(permitCd, permitSeqNbr);
        }

        public bool isParameterUsedinEditRule(string paramName, int permitSeqNbr, string permitCd)
        {
            PermitSpecialFieldDao dao = odowDaoFactory.getPermitSpecialFieldDao();
            // Two value pairs are each passed as the last two DAO arguments; since SelectMany and
            // Any are lazy, the second query runs only when the first finds no field with the
            // name.
            return new[] { new[] { 301, 401 }, new[] { 306, 412 } }
                .SelectMany(screen => dao.getPermitSpecialFieldList(permitCd, permitSeqNbr, screen[0], screen[1]))
                .Any(field => StringUtil.equalsIgnoreCase(field.FieldName, paramName));
        }

        public AppErrors validateVIN(List<McsPermitSpecialFieldValueDto> values, ref int modelYear)
        {
            AppErrors appErrors = new AppErrors();
            // Only values of the PermitSpecialFieldValueDtoVO type are looked at; the first named
            // VIN, ignoring case, is used.
            PermitSpecialFieldValueDtoVO vin = values.OfType<PermitSpecialFieldValueDtoVO>().FirstOrDefault(v => StringUtil.equalsIgnoreCase(v.FieldName, "VIN"));
            // A missing or blank VIN is no error, and modelYear keeps the value passed in.
            if (vin == null || StringUtil.isEmptyTrim(vin.FieldValue))
            {
                return appErrors;
            }
            string text = vin.FieldValue.Trim().ToUpper();
            if (text.Length != 17 || !text.All(char.IsLetterOrDigit) || text.IndexOfAny(new[] { 'I', 'O', 'Q' }) >= 0)
            {
                appErrors.addAppError(new AppError(vin.FieldName, IrpSettings.ApplicationMessages("GEN4251", vin.FieldName).getMessage(), false, true));
                return appErrors;
            }
            // The tenth character gives the index: 'A' sits at index 9, so the model year is 2001
            // + 9 = 2010.
            int code = ModelYearCodes.IndexOf(text[9]);
            if (code >= 0)
            {
                modelYear = 2001 + code;
                // Years more than one ahead of the current one fall back a 30-year cycle: 'Y'
                // gives 2030, which becomes 2000 while 2030 is still over a year away.
                if (modelYear > DateTime.Today.Year + 1)
                {
                    modelYear -= 30;
                }
            }
            return appErrors;
        }
    }
}
