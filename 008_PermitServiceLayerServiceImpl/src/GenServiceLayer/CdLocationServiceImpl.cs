/*
 * Asks the location DAO for every office; the single-office lookups of this class filter that list
 * in memory.
 */
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service.Impl
{
    public partial class CdLocationServiceImpl : CdLocationService
    {
        public List<CdLocationDto> getCdLocationDtoList()
        {
            return GenDaoFactory.getCdLocationDao().getCdLocationDtoList();
        }
    }
}
