using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class PaymentQueryService : IPaymentQueryService
    {
        private readonly MvCdReconDao _mvCdReconDao;

        public PaymentQueryService(MvCdReconDao mvCdReconDao)
        {
            _mvCdReconDao = mvCdReconDao;
        }

        public decimal getFloatAmt(int reconId, string payType)
        {
            return _mvCdReconDao.getFloatAmt(reconId, payType != "CICSH");
        }
    }
}
