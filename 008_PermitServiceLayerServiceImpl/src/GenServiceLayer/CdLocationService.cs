/*
 * Declares the list of every office, which the location lookups filter.
 */
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    public partial interface CdLocationService
    {
        List<CdLocationDto> getCdLocationDtoList();
    }
}
