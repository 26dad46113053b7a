using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The supplements' routes, coo.MCS_PERMIT_ROUTE: one row per version (ROUTE_SEQ_NBR) of a route (ROUTE_UID).
    /// </summary>
    public interface McsPermitRouteDao
    {
        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);
    }
}
