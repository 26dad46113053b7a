using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntInvoiceQueryService : IEntInvoiceQueryService
    {
        private readonly EntInvoiceDao _dao;

        public EntInvoiceQueryService(EntInvoiceDao dao)
        {
            _dao = dao;
        }

        public EntInvoiceDto fetchInvDtls(int invId)
        {
            return _dao.getInvoice(invId);
        }

        public List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId)
        {
            return _dao.getFees(invId);
        }
    }
}
