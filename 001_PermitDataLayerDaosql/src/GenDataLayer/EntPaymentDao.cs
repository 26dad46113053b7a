using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace GenDataLayer.Dao
{
    /// <summary>Payments of invoices (dbo.MV_FIN_PAY, dbo.MV_INV_PAY) and the invoices' status.</summary>
    public interface EntPaymentDao
    {
        /// <summary>The invoices paid under the payment reference.</summary>
        List<EntPaymentDto> getPaymentsByPayRefId(string payRefId);

        /// <summary>Records the payment of the invoices under the reference and marks them paid; gives its financial transaction.</summary>
        int insertPayment(string payRefId, int can, int sessionNbr, string userId, List<int> invoiceNos);
    }
}
