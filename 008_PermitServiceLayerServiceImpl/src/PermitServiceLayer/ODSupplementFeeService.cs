using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface ODSupplementFeeService
    {
        /// <summary>The fee lines of the billed supplement.</summary>
        List<ODSuppFeeDto> getSupplementFeeList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
    }
}
