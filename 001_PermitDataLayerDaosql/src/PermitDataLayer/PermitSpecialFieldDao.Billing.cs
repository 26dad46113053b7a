using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao
{
    public partial interface PermitSpecialFieldDao
    {
        /// <summary>The supplement's special-field values as rule parameters (field name, value, data type).</summary>
        List<PermitRuleParamVo> getPermitRuleParamVoList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
    }
}
