using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public partial interface McsPermitAxleWgtService
    {
        /// <summary>
        /// The axles of the VCE (the supplement with the VCE number) with each axle's requested weight
        /// its load of the weight type (N normal, R reduced, E exceptional); null when no VCE has the
        /// number or it has no axles.
        /// </summary>
        List<PermitAxleWgtDtoVo> getExistingWeightDetails(string vceNbr, string weightType, ODSupplementDto supplementDto, bool isGrossWeight);
    }
}
