/*
 * Declares the WCF contract for the MPG gateway's two SOAP operations, transaction inquiry and
 * refund. Both are serialized with XmlSerializer and return tasks. ReplyAction "*" accepts a reply
 * with any action header, and SupportFaults lets SOAP faults come back as exceptions.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    /// <summary>The MPG payment gateway's service (SOAP 1.1, document/literal).</summary>
    [ServiceContract(Namespace = "http://gateway.mpg/PaymentService", ConfigurationName = "WebUserCardPaymentServiceProxy.PaymentServicePortType")]
    public interface PaymentServicePortType
    {
        [OperationContract(Action = "QueryPaymentTransaction", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<QueryPaymentTransactionResponse> QueryPaymentTransactionAsync(QueryPaymentTransactionRequest request);

        [OperationContract(Action = "Refund", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        Task<RefundResponse1> RefundAsync(RefundRequest1 request);
    }
}
