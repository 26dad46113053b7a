/*
 * Looks up one vehicle of an account's IRP fleet by account number, vehicle id and fleet expiry
 * year, and maps the first matching row into a VehicleInfo with a vehicle part and a registrant
 * part.
 */
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class SearchVehForPermitQuery : ISearchVehForPermitQuery
    {
        private const string SQL_VEHICLE =
            "SELECT VIN, MODEL_CCYY, MAKE, UNIT_NBR, PLATE_NBR, OWNER_NAME FROM dbo.IRP_FLEET_VEHICLE"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND VEH_ID = @VEH_ID AND FLEET_EXP_CCYY = @FLEET_EXP_CCYY";

        public VehicleInfo vehicleRegisteredInIrp(int can, int vehId, int fleetExpCcyy)
        {
            // The keys match the query's @ placeholders without the @ sign.
            Dictionary<string, object> parameters = new Dictionary<string, object> { ["ACCOUNT_NBR"] = can, ["VEH_ID"] = vehId, ["FLEET_EXP_CCYY"] = fleetExpCcyy };
            // FirstOrDefault gives the first mapped row, or the default of VehicleInfo when
            // nothing matches; MAKE goes into ModelMakeInd and UNIT_NBR into UnitNo.
            return SqlHelper.Query(SQL_VEHICLE, parameters, r => new VehicleInfo
            {
                VehicleDto = new VehicleDto { VIN = r.GetString("VIN"), ModelCCYY = r.GetString("MODEL_CCYY"), ModelMakeInd = r.GetString("MAKE") },
                RegistrantDto = new RegistrantDto { OwnerName = r.GetString("OWNER_NAME"), UnitNo = r.GetString("UNIT_NBR"), PlateNbr = r.GetString("PLATE_NBR") },
            }).FirstOrDefault();
        }
    }
}
