using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The permits. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface PermitService
    {
        /// <summary>
        /// The permits that the application (request) has supplements of.
        /// </summary>
        List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr);
    }
}
