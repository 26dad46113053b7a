using System.ServiceModel;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    /// <summary>The SOAP body of the message: one RefundRequest element.</summary>
    [MessageContract(IsWrapped = false)]
    public class RefundRequest1
    {
        [MessageBodyMember(Namespace = "http://gateway.mpg/PaymentService", Order = 0)]
        public RefundRequest RefundRequest;
    }
}
