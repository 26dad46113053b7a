using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The fee types (coo.CD_PERMIT_FEE_TYPE) and the fees of permit type versions (coo.CD_PERMIT_DEF_FEE).
    /// </summary>
    public interface PermitDefFeeDao
    {
        List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr);

        /// <summary>The fee of the type in the latest version of the permit type that has it; null when none.</summary>
        PermitDefFeeDto getLatestPermitDefFee(string baseJuris, string permitCd, string feeType);

        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(string feeOperation);

        CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType);

        /// <summary>Replaces the fees of the permit type version.</summary>
        void replacePermitDefFees(string baseJuris, string permitCd, int permitSeqNbr, List<PermitDefFeeDto> fees);

        void deletePermitDefFees(string baseJuris, string permitCd, int permitSeqNbr);

        /// <summary>The fee rows of the permit type version in force on the date, for the function or for all functions (the OD fee engine).</summary>
        List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr, string function, DateTime feeEffDt);

        /// <summary>All fee types.</summary>
        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList();
    }
}
