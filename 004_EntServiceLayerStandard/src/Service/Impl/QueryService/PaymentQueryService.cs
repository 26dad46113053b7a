using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class PaymentQueryService : IPaymentQueryService
    {
        private readonly MvCdReconDao _mvCdReconDao;
        private readonly MvFinPayDao _mvFinPayDao;

        public PaymentQueryService(MvCdReconDao mvCdReconDao, MvFinPayDao mvFinPayDao)
        {
            _mvCdReconDao = mvCdReconDao;
            _mvFinPayDao = mvFinPayDao;
        }

        public decimal getFloatAmt(int reconId, string payType)
        {
            return _mvCdReconDao.getFloatAmt(reconId, payType != "CICSH");
        }
    
        public MvFinPayDto getMvFinPayDto(int finTransId)
        {
            return _mvFinPayDao.getFinPay(finTransId);
        }

        public List<MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId)
        {
            return _mvFinPayDao.getMethods(finTransId);
        }

        public List<MvCustCrEscrowDto> getMvCustCrEscrowListByInvId(int invId)
        {
            return _mvFinPayDao.getEscrows(invId);
        }

        public List<MvFinPayMethodDto> getInvPayMethodList(List<MvFinPayMethodDto> payMethods, MvFinPayMethodDto miscPayMethod, int cartId)
        {
            List<MvFinPayMethodDto> methods = _mvFinPayDao.getCartMethods(cartId);
            methods.Add(new MvFinPayMethodDto { PaymentType = "Total", PayAmt = methods.Sum(m => m.PayAmt) });
            return methods;
        }
    }
}
