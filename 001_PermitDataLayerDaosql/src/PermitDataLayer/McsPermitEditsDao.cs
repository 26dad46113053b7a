using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The edits of permit type versions (coo.MCS_PERMIT_EDITS).
    /// </summary>
    public interface McsPermitEditsDao
    {
        /// <summary>The edits of the version, in order; without the deleted ones (status D) when excludeDeleted.</summary>
        List<PermitEditsDtoVo> getPermitEdits(string baseJuris, string permitCd, int permitSeqNbr, bool excludeDeleted);

        /// <summary>Replaces the edits of the version, numbered in list order.</summary>
        void replacePermitEdits(string baseJuris, string permitCd, int permitSeqNbr, List<PermitEditsDtoVo> edits);
    }
}
