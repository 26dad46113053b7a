using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A route of a supplement (coo.MCS_PERMIT_ROUTE); TotalDist in km as text.</summary>
    public class McsPermitRouteDto
    {
        public int RouteUid { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string ViaRouteStops { get; set; }
        public string RouteDirection { get; set; }
        public string LaneType { get; set; }
        public string TotalDist { get; set; }
        public string Etr407F { get; set; }
    }
}
