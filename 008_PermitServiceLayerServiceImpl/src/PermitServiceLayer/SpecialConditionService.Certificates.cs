using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface SpecialConditionService
    {
        /// <summary>The special conditions that may be loaded into a permit type's definition.</summary>
        List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosForLoad();
    }
}
