using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The fee types and the fees of permit type versions.
    /// </summary>
    public interface PermitDefFeeService
    {
        List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr);

        /// <summary>The fee of the type already defined for the permit type (its latest version); null when none.</summary>
        PermitDefFeeDto checkIntoPermitDefFee(string baseJuris, string permitCd, string feeType);

        /// <summary>Errors when the dynamic fee logic is not a valid expression.</summary>
        AppErrors validateFeeCode(string feeLogic);

        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(string feeOperation);

        CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType);
    }
}
