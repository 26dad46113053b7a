using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface ODPermitService
    {
        /// <summary>The versions of the permit as of the supplement, the latest first.</summary>
        List<ODPermitHistDto> getPermitHistDtos(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr);

        /// <summary>The permit of the history row (a copy).</summary>
        ODPermitDto convertToPermitDto(ODPermitHistDto permitHistDto);
    }
}
