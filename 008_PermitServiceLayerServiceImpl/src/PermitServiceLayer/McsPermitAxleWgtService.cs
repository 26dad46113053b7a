using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public interface McsPermitAxleWgtService
    {
        /// <summary>The weights of the axle group, by axle.</summary>
        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);

        /// <summary>The axles as the vehicle image draws them, with the load type and category.</summary>
        string GetAxlesDescription(List<PermitAxleWgtDtoVo> axles, string loadType, string loadCategory);
    }
}
