using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Documents filed for accounts and IRP fleets.</summary>
    public interface IDocumentQueryService
    {
        /// <summary>The documents of a permit's fleet supplement; a vehicle id or document number of 0 takes all.</summary>
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithVehId(int can, int fleetNbr, int fleetExpCcyy, int vehId, int supNbr, int docNbr, string permitType);

        /// <summary>The documents of an account for an application ("CST" customer); the year and supplement numbers 0 mean any.</summary>
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int can, short fleetNbr, short fleetExpYear, short supplementNbr, short vehicleId, string appType);
    }
}
