using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface PermitSpecialFieldService
    {
        /// <summary>The supplement's special-field values as rule parameters; the session's supplement when null.</summary>
        List<PermitRuleParamVo> getPermitRuleParamVo(ODSupplementDto supplement);
    }
}
