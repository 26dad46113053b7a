using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface CdPermitFeeTypeService
    {
        /// <summary>The permit fee types of the jurisdiction.</summary>
        List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList(string baseJuris);
    }
}
