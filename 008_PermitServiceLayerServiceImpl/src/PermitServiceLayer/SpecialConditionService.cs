using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface SpecialConditionService
    {
        /// <summary>The conditions linked to the permit type version.</summary>
        List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCd, int permitSeqNbr);

        /// <summary>
        /// True when the permit type version's rules can test the parameter: the rule parameters are
        /// its special fields, by name.
        /// </summary>
        bool isParameterUsedinEditRule(string paramName, int permitSeqNbr, string permitCd);

        /// <summary>
        /// Checks the VIN among the values (the special field "VIN"): 17 letters and digits without
        /// I, O and Q, else GEN4251. modelYear is set from the VIN's 10th character.
        /// </summary>
        AppErrors validateVIN(List<McsPermitSpecialFieldValueDto> values, ref int modelYear);
    }
}
