// Stand-in for the routing service (the Routing WCF service's permanent restrictions of a route),
// which is outside this program: no route has a permanent restriction.
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace PermitUICOutbound.Service.Impl
{
    public class RouteServiceImpl : RouteService
    {
        public List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUid, string restrictionType)
        {
            return new List<PermanantRestrictionDto>();
        }
    }
}
