using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The offices, dbo.CD_LOCATION.
    /// </summary>
    public interface CdLocationDao
    {
        List<CdLocationDto> getCdLocationDtoList();
    }
}
