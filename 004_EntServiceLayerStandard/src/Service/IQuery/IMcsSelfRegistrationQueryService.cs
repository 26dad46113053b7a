using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Self-registration requests.</summary>
    public interface IMcsSelfRegistrationQueryService
    {
        List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string statusInd);

        /// <summary>The requests of a status, oldest first (the staff's queue).</summary>
        List<McsSelfRegistrationDto> getMcsSelfRegistrationDtosByStatus(string statusInd);

        McsSelfRegistrationDto getMcsSelfRegistrationDto(int selfRegUid1);

        /// <summary>The latest rejected request of a TIN, or null.</summary>
        McsSelfRegistrationDto getMcsSelfRegistrationRejectedDtoByTin(int tin);
    }
}
