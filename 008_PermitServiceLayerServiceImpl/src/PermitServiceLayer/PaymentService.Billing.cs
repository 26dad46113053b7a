using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface PaymentService
    {
        /// <summary>The invoices paid under the payment reference.</summary>
        EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId);

        /// <summary>Records the payment of the invoices (paymentInvoiceNos) and gives the collection's outcome.</summary>
        PaymentCollectionResponseDto doODOWPaymentCollection(PaymentDto payment, DailyDepositDto deposit, List<PayCollForm> invoiceList, List<int> paymentInvoiceNos,
            string can, bool isPayMore, string userId, string appType, string depositType, decimal totalAmt, decimal appAmt, decimal negAmt,
            int sessionNbr, string ipAddress);

        /// <summary>Puts the invoice in a new cart of its account (PERMITBILL18 when it is in a cart already).</summary>
        AppErrors addToCart(int invoiceNbr, List<MvSrvcTransFeeDto> fees);
    }
}
