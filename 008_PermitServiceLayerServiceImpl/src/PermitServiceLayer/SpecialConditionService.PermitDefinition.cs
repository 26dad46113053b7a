using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface SpecialConditionService
    {
        /// <summary>The edits of the version secondSeqNbr of the permit type, without the deleted ones.</summary>
        List<PermitEditsDtoVo> GetMcsPermitEditsDtoExcludeDeleted(string permitCd, string baseJuris, int secondSeqNbr, int permitSeqNbr);

        /// <summary>The edits of the permit type version; of the edit type only, unless null; the edit only, unless 0.</summary>
        List<PermitEditsDtoVo> GetMcsPermitEditsDtoByPermit(string permitCd, int permitSeqNbr, string editType, int editId);
    }
}
