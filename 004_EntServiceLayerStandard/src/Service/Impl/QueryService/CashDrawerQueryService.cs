using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CashDrawerQueryService : ICashDrawerQueryService
    {
        private readonly MvDepositPayTypeDao _mvDepositPayTypeDao;
        private readonly MvDenDao _mvDenDao;

        public CashDrawerQueryService(MvDepositPayTypeDao mvDepositPayTypeDao, MvDenDao mvDenDao)
        {
            _mvDepositPayTypeDao = mvDepositPayTypeDao;
            _mvDenDao = mvDenDao;
        }

        public List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(int depId)
        {
            return _mvDepositPayTypeDao.getMvDepositPayTypeDtos(depId);
        }

        public List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(int depId)
        {
            return _mvDenDao.getMvDepoDenominationDtos(depId);
        }
    }
}
