/*
 * Wraps the MPG contract in a WCF ClientBase so callers can query or refund by passing the bare
 * request objects. The public overloads place each request inside its message contract. They then
 * forward it through the explicit interface methods to the channel, which makes the SOAP call and
 * returns the wrapped response.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    /// <summary>The client of the MPG gateway; the caller sets Endpoint.Address.</summary>
    public class PaymentServicePortTypeClient : ClientBase<PaymentServicePortType>, PaymentServicePortType
    {
        /// <summary>
        /// Uses a default BasicHttpBinding. Calls go to the loopback address unless
        /// Endpoint.Address is replaced before the channel is first used.
        /// </summary>
        public PaymentServicePortTypeClient()
            : base(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1/"))
        {
        }

        Task<QueryPaymentTransactionResponse> PaymentServicePortType.QueryPaymentTransactionAsync(QueryPaymentTransactionRequest request)
        {
            return Channel.QueryPaymentTransactionAsync(request);
        }

        Task<RefundResponse1> PaymentServicePortType.RefundAsync(RefundRequest1 request)
        {
            return Channel.RefundAsync(request);
        }

        /// <summary>
        /// Callers outside the interface reach this overload, which adds the message wrapper the
        /// contract method needs.
        /// </summary>
        public Task<QueryPaymentTransactionResponse> QueryPaymentTransactionAsync(TransactionInquiryRequest transactionInquiryRequest)
        {
            return ((PaymentServicePortType)this).QueryPaymentTransactionAsync(new QueryPaymentTransactionRequest { TransactionInquiryRequest = transactionInquiryRequest });
        }

        public Task<RefundResponse1> RefundAsync(RefundRequest refundRequest)
        {
            return ((PaymentServicePortType)this).RefundAsync(new RefundRequest1 { RefundRequest = refundRequest });
        }
    }
}
