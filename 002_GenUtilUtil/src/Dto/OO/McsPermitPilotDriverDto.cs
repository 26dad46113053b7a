namespace GenUtil.Dto.OO
{
    /// <summary>A driver of a pilot (escort) vehicle service account (coo.MCS_PERMIT_PILOT_DRIVER).</summary>
    public class McsPermitPilotDriverDto
    {
        public int DriverId { get; set; }
        public int AccountNbr { get; set; }
        public string DriverName { get; set; }
    }
}
