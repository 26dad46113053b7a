using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitDefDocService
    {
        /// <summary>The documents the permit type version requires for the transaction (supplement type).</summary>
        List<McsPermitDefDocDto> getMcsPermitDefDocDtoMax(string baseJuris, string permitCd, int permitSeqNbr, string supTypeInd);
    }
}
