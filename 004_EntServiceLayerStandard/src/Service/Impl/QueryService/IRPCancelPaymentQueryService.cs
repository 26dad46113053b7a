using Utility.Standard.Dto.IRP;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPCancelPaymentQueryService : IIRPCancelPaymentQueryService
    {
        private readonly ProgramAreaDao _dao;

        public IRPCancelPaymentQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public SupplementDto getSupplemtDto(int invId)
        {
            return _dao.getIrpSupplement(invId);
        }
    }
}
