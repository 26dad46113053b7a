using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface PermitSpecialFieldValueService
    {
        /// <summary>The supplement's values of the screen's special fields, with the fields' names.</summary>
        List<McsPermitSpecialFieldValueDtoVo> getPermitSpecialFieldValueVo(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr,
            int screenId, int userControlId, short permitMm, int permitDefSeqNbr);
    }
}
