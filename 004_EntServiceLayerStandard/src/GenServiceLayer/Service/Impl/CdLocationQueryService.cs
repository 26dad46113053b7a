/*
 * Serves office lookups by passing the location id to CdLocationDao.search.
 */
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl
{
    public class CdLocationQueryService : ICdLocationQueryService
    {
        private readonly CdLocationDao _cdLocationDao;

        public CdLocationQueryService(CdLocationDao cdLocationDao)
        {
            _cdLocationDao = cdLocationDao;
        }

        public CdLocationDto getCdLocationDto(string locId)
        {
            // A blank id returns null without a query, because search would treat an empty id as
            // all locations.
            return StringUtil.isBlank(locId) ? null : _cdLocationDao.search(locId).FirstOrDefault();
        }

        public List<CdLocationDto> getCdLocationDtoList(string locId, string locName, string offType, string bankCodeReqF, int denLog, SessionContext context)
        {
            // Only locId reaches the query; the other filters and the context don't change the
            // result.
            return _cdLocationDao.search(locId);
        }
    }
}
