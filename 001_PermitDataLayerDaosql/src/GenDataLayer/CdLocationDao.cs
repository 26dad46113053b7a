using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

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
