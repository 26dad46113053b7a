namespace GenUtil.Dto.OO
{
    public partial class ODSupplementDto
    {
        /// <summary>The supplement's route (coo.MCS_PERMIT_ROUTE.ROUTE_UID).</summary>
        public int RouteUid { get; set; }
    }
}
