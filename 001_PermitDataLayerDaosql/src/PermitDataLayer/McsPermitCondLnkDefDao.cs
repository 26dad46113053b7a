using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The conditions linked to the permit type versions, coo.MCS_PERMIT_COND_LNK_DEF.
    /// </summary>
    public interface McsPermitCondLnkDefDao
    {
        List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCd, int permitSeqNbr);
    }
}
