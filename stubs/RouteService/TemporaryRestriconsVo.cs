// Stand-in for the routing WCF service's data contract (PermitUICOutbound.RouteService, the
// generated proxy): a temporary restriction on a highway, answered by RoutingServiceClient.
using System;

namespace PermitUICOutbound.RouteService
{
    public class TemporaryRestriconsVo
    {
        public string CreateUserId { get; set; }
        public string HighwayName { get; set; }
        public string Reason { get; set; }
        public DateTime Restriction_Eff_Dt { get; set; }
        public DateTime Restriction_Exp_Dt { get; set; }
        public decimal Height { get; set; }
        public decimal Length { get; set; }
        public decimal GVW { get; set; }
        public decimal Width { get; set; }
        public string WarningMsg { get; set; }
        public string Description { get; set; }
        public string UserEmailId { get; set; }
    }
}
