using System.ServiceModel;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    /// <summary>The SOAP body of the message: one TransactionInquiryRequest element.</summary>
    [MessageContract(IsWrapped = false)]
    public class QueryPaymentTransactionRequest
    {
        [MessageBodyMember(Namespace = "http://gateway.mpg/PaymentService", Order = 0)]
        public TransactionInquiryRequest TransactionInquiryRequest;
    }
}
