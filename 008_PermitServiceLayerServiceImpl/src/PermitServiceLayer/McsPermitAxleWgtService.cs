using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface McsPermitAxleWgtService
    {
        /// <summary>The weights of the axle group, by axle.</summary>
        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);
    }
}
