/*
 * Builds the application list from the code table CDAPP through CodeTableDao.
 */
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl
{
    /// <summary>The applications of the code table CDAPP.</summary>
    public class CdAppQueryService : ICdAppQueryService
    {
        private readonly CodeTableDao _codeTableDao;

        public CdAppQueryService(CodeTableDao codeTableDao)
        {
            _codeTableDao = codeTableDao;
        }

        public List<CdAppDto> getCdAppDtoList()
        {
            // Always reads the English rows. Each code becomes AppId and its description becomes
            // AppDesc, kept in code order.
            return _codeTableDao.getCodeTable("CDAPP", false).Select(c => new CdAppDto { AppId = c.Key, AppDesc = c.Value }).ToList();
        }
    }
}
