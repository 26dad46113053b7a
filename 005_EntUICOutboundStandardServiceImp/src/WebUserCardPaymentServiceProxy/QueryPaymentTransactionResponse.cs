using System.ServiceModel;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    /// <summary>The SOAP body of the message: one TransactionInquiryResponse element.</summary>
    [MessageContract(IsWrapped = false)]
    public class QueryPaymentTransactionResponse
    {
        [MessageBodyMember(Namespace = "http://gateway.mpg/PaymentService", Order = 0)]
        public TransactionInquiryResponse TransactionInquiryResponse;
    }
}
