using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODSupplementServiceImpl : ODSupplementService
    {
        public ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return odowDaoFactory.getODSupplementDao().getSupplement(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
        }
    }
}
