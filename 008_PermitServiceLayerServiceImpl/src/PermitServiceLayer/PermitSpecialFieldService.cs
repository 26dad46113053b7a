using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface PermitSpecialFieldService
    {
        /// <summary>The special fields the permit type version defines for the screen's control.</summary>
        List<McsPermitSpecialFieldDto> getPermitSpecialFieldList(string permitCd, int permitSeqNbr, int screenId, int userControlId);
    }
}
