using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Permit supplements: the Enterprise permit supplement of an invoice, and the fleet supplements
    /// IRP permits are issued in with their owner addresses and fees.
    /// </summary>
    public interface IPermitSuppQueryService
    {
        /// <summary>The Enterprise permit supplement of the invoice, or null.</summary>
        PermitSuppDto getPermitDto(int invoiceNo);

        PermitSuppDto getPermitSuppDto(int can, int fleetExpCcyy, int fleetNbr, int supNo);

        /// <summary>The owner address of a type (P, M) of a supplement, or null.</summary>
        McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, short fleetExpCcyy, short supNo, char addrType);

        /// <summary>The fees of a supplement.</summary>
        List<McsPmtSupFeeDto> getMcsPmtSupFeeDtos(int can, int fleetExpCcyy, int supNo);
    }
}
