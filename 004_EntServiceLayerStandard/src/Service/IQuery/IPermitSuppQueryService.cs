using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>The fleet supplements permits are issued in, their owner addresses and fees.</summary>
    public interface IPermitSuppQueryService
    {
        PermitSuppDto getPermitSuppDto(int can, int fleetExpCcyy, int fleetNbr, int supNo);

        /// <summary>The owner address of a type (P, M) of a supplement, or null.</summary>
        McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, short fleetExpCcyy, short supNo, char addrType);

        /// <summary>The fees of a supplement.</summary>
        List<McsPmtSupFeeDto> getMcsPmtSupFeeDtos(int can, int fleetExpCcyy, int supNo);
    }
}
