/*
 * Looks up business days for a location and date through MvBusinessDayDao.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class BusinessDayQueryService : IBusinessDayQueryService
    {
        private readonly MvBusinessDayDao _mvBusinessDayDao;

        public BusinessDayQueryService(MvBusinessDayDao mvBusinessDayDao)
        {
            _mvBusinessDayDao = mvBusinessDayDao;
        }

        /// <summary>
        /// statuses is a params array, so callers may pass no status, one or several; how an empty
        /// array filters is decided in the DAO.
        /// </summary>
        public List<MvBusinessDayDto> fetchBusinessDay(string locId, DateTime busDt, params string[] statuses)
        {
            return _mvBusinessDayDao.getBusinessDays(locId, busDt, statuses);
        }
    }
}
