using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntClientQueryService : IEntClientQueryService
    {
        private readonly EntClientDao _entClientDao;

        public EntClientQueryService(EntClientDao entClientDao)
        {
            _entClientDao = entClientDao;
        }

        /// <summary>Null when the client is not known.</summary>
        public EntClientDto getEntDetalsByCAN(int can)
        {
            BusinessClientDto bussClient = _entClientDao.getBusinessClientDto(can);
            return bussClient == null ? null : new EntClientDto { bussClient = bussClient };
        }
    }
}
