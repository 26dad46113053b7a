using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>IRP accounts, supplements, fleets and vehicles, and the vehicles of the transactions taken in cash drawers.</summary>
    public interface IIRPQueryService
    {
        /// <summary>The IRP account of a customer with its status and locks, or null.</summary>
        AccountDto getAccountDto(int can);

        /// <summary>
        /// The rows of getAllsupplementforTransactionInquiry as text columns, and for an export
        /// also as an HTML table; a message instead when there is nothing to show.
        /// </summary>
        Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicels(DataSet supplements, MvCashDrDto cashDrawer, string language, bool export);

        /// <summary>The same for all the vehicles of the drawers of searchByCashDrIdUserId.</summary>
        Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicelsForAllUser(DataSet cashDrawers, bool export);

        /// <summary>The vehicles of the drawer's transactions as a PDF (its path); found tells whether there were any.</summary>
        string getAllsupplementforTransactionInquiry(int cashDrId, ref bool found);

        /// <summary>The same for the drawers of searchByCashDrIdUserId.</summary>
        string getAllsupplementforTransactionInquiryForAllUser(DataSet cashDrawers, ref bool found);

        List<SupplementDto> getSupplementByInvoiceNbrs(List<int> invoiceNbrs);
        List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr);
        FleetVehicleDto getFleetVehicleDto(int accountNo, short fleetNo, short fltExpYr, short fltExpM, int vehId);
        RegistrantDto fetchRegistrantDetails(int regId);
        FleetDto getFleet(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm);
        List<FleetDto> getFleetDtosByAccount(int accountNo);
    }
}
