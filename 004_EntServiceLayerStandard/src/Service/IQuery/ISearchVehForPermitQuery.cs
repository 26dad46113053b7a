using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Vehicles of IRP fleets that permits are issued for.</summary>
    public interface ISearchVehForPermitQuery
    {
        /// <summary>A vehicle of the account's fleet of an expiry year with its registrant, or null.</summary>
        VehicleInfo vehicleRegisteredInIrp(int can, int vehId, int fleetExpCcyy);
    }
}
