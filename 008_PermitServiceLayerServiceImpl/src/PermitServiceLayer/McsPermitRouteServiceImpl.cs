/*
 * Fetches a route's latest version through the route DAO and returns its result, null included,
 * unchanged.
 */
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitRouteServiceImpl : McsPermitRouteService
    {
        public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
        {
            return odowDaoFactory.getMcsPermitRouteDao().getMaxMcsPermitRouteDto(routeUid);
        }
    }
}
