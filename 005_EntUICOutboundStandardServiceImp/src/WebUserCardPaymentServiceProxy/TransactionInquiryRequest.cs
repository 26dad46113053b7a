/*
 * Names the payment transaction to look up at the MPG gateway, with its confirmation number,
 * response message and application code. It also says whether a card token should be created.
 */
using System.Xml.Serialization;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    [XmlType(Namespace = "http://gateway.mpg/PaymentService")]
    public class TransactionInquiryRequest
    {
        public string transactionId { get; set; }
        public string confirmationNumber { get; set; }
        public string responseMessage { get; set; }
        public bool tokenCreationRequired { get; set; }
        public string appCode { get; set; }
    }
}
