using System.ServiceModel;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    /// <summary>The SOAP body of the message: one RefundResponse element.</summary>
    [MessageContract(IsWrapped = false)]
    public class RefundResponse1
    {
        [MessageBodyMember(Namespace = "http://gateway.mpg/PaymentService", Order = 0)]
        public RefundResponse RefundResponse;
    }
}
