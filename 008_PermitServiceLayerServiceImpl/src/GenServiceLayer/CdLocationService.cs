using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    /// <summary>
    /// The offices.
    /// </summary>
    public interface CdLocationService
    {
        /// <summary>All offices, by id.</summary>
        List<CdLocationDto> getCdLocationDtoList();
    }
}
