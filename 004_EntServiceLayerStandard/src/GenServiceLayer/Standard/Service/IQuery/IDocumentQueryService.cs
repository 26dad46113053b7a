using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IDocumentQueryService
    {
        /// <summary>The documents of an account for an application ("CST" customer); the year and supplement numbers 0 mean any.</summary>
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int can, short fleetNbr, short fleetExpYear, short supplementNbr, short vehicleId, string appType);
    }
}
