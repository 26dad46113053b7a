using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitRouteService
    {
        /// <summary>The supplement's route; null when it has none.</summary>
        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);
    }
}
