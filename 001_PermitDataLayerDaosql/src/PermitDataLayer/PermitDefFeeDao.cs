using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface PermitDefFeeDao
    {
        /// <summary>The fee rows of the permit type version in force on the date, for the function or for all functions.</summary>
        List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr, string function, DateTime feeEffDt);

        /// <summary>The fee type's descriptions and GL account (coo.CD_PERMIT_FEE_TYPE), null if unknown.</summary>
        CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType);

        /// <summary>All fee types.</summary>
        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList();
    }
}
