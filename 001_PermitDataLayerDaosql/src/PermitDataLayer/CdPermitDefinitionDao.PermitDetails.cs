using System.Collections.Generic;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao
{
    public partial interface CdPermitDefinitionDao
    {
        /// <summary>All properties of the permit type version's definition.</summary>
        List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(string baseJuris, string permitCd, int permitSeqNbr);
    }
}
