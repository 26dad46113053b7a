using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace PermitUICOutbound.Service
{
    /// <summary>The routing service's restrictions on a route (the routing service is outside the program).</summary>
    public interface RouteService
    {
        List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUid, string restrictionType);
    }
}
