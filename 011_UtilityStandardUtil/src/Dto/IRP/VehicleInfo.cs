namespace Utility.Standard.Dto.IRP
{
    /// <summary>A vehicle registered in an IRP fleet (dbo.IRP_FLEET_VEHICLE) with its registrant.</summary>
    public class VehicleInfo
    {
        public RegistrantDto RegistrantDto { get; set; }
        public VehicleDto VehicleDto { get; set; }
    }
}
