using System.Collections.Generic;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class EntInvoiceServiceImpl : EntInvoiceService
    {
        public List<string> getSupTypeListFromCartId(int cartId)
        {
            return odowDaoFactory.getEntInvoiceDao().getSupTypeListFromCartId(cartId);
        }
    }
}
