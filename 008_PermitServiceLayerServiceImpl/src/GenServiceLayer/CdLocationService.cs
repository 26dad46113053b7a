using System.Collections.Generic;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public partial interface CdLocationService
    {
        List<CdLocationDto> getCdLocationDtoList();
    }
}
