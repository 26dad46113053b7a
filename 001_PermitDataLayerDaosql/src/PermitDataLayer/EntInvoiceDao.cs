using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public partial interface EntInvoiceDao
    {
        /// <summary>
        /// "supplement type - financial transaction" of each permit supplement invoiced in the cart.
        /// </summary>
        List<string> getSupTypeListFromCartId(int cartId);
    }
}
