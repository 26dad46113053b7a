using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IIRPQueryService
    {
        List<SupplementDto> getSupplementByInvoiceNbrs(List<int> invoiceNbrs);
        List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr);
        FleetVehicleDto getFleetVehicleDto(int accountNo, short fleetNo, short fltExpYr, short fltExpM, int vehId);
        RegistrantDto fetchRegistrantDetails(int regId);
        FleetDto getFleet(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm);
        List<FleetDto> getFleetDtosByAccount(int accountNo);
        /// <summary>The IRP account, or null.</summary>
        AccountDto getAccountDto(int can);
    }
}
