using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Documents filed for IRP fleets.</summary>
    public interface IDocumentQueryService
    {
        /// <summary>The documents of a permit's fleet supplement; a vehicle id or document number of 0 takes all.</summary>
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithVehId(int can, int fleetNbr, int fleetExpCcyy, int vehId, int supNbr, int docNbr, string permitType);
    }
}
