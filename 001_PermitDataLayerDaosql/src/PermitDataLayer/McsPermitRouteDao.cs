using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitRouteDao
    {
        /// <summary>The route; null when there is none.</summary>
        McsPermitRouteDto getMcsPermitRouteDto(int routeUid);
    }
}
