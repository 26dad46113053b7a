using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitRouteService
    {
        /// <summary>The route's latest version; null when there is none.</summary>
        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);
    }
}
