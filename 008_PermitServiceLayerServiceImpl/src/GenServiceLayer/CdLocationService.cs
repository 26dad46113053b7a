using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    public interface CdLocationService
    {
        List<CdLocationDto> getCdLocationDtoList();
    }
}
