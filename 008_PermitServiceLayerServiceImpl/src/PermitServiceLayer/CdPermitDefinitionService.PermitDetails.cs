using System.Collections.Generic;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service
{
    public partial interface CdPermitDefinitionService
    {
        /// <summary>All properties of the permit type version's definition.</summary>
        List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(string baseJuris, string permitCd, int permitSeqNbr);
    }
}
