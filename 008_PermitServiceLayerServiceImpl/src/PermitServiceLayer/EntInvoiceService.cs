using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface EntInvoiceService
    {
        /// <summary>
        /// "supplement type - financial transaction" of each permit supplement invoiced in the cart.
        /// </summary>
        List<string> getSupTypeListFromCartId(int cartId);
    }
}
