namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A version of a supplement's route (coo.MCS_PERMIT_ROUTE, by ROUTE_UID): its stops (ViaPoints,
    /// RouteStopDto strings joined by "{##}"), total distance, 407 ETR travel and status.
    /// </summary>
    public class McsPermitRouteDto
    {
        public int RouteUid { get; set; }
        public string ViaPoints { get; set; }
        public string ViaRouteStops { get; set; }
        public string TotalDist { get; set; }
        public string RouteStatus { get; set; }
        public string RouteReason { get; set; }
        public string BorderCrossingF { get; set; }
        public string Etr407F { get; set; }
        public string TransponderNbr { get; set; }
        public string TractorPlateNbr { get; set; }
        public string TrailerPlateNbr1 { get; set; }
        public string TrailerPlateNbr2 { get; set; }
        public string TrailerPlateNbr3 { get; set; }
    }
}
