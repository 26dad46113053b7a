using System.Collections.Generic;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public interface CdLocationService
    {
        List<CdLocationDto> getCdLocationDtoList();
    }
}
