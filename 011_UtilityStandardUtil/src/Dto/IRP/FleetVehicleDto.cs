namespace Utility.Standard.Dto.IRP
{
    /// <summary>A vehicle of a fleet (MCS_FLEET_VEHICLE).</summary>
    public class FleetVehicleDto
    {
        public string VehStsInd { get; set; }
    }
}
