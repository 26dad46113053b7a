using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface PermitDao
    {
        /// <summary>The versions of the permit as of the supplement (coo.MCS_PERMIT_ODOW_HIST), the latest first.</summary>
        List<ODPermitDto> getPermitHistDtos(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr);
    }
}
