using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The jurisdictions, dbo.CD_JURISDICTION.
    /// </summary>
    public interface JurisdictionDao
    {
        List<JurisdictionDto> getAllJurisdiction();
    }
}
