/*
 * Holds the gateway's answer to a transaction inquiry: the result with its code and message, the
 * card holder, card number and card type, and the amount. It also carries the authorisation code,
 * operation, reference number, terminal and two date fields, which arrive as strings rather than
 * DateTime values.
 */
using System.Xml.Serialization;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    [XmlType(Namespace = "http://gateway.mpg/PaymentService")]
    public class TransactionInquiryResponse
    {
        public resultType result { get; set; }
        public string code { get; set; }
        public string message { get; set; }
        public string cardHolderName { get; set; }
        public string cardNum { get; set; }
        public CardTypeEnum cardType { get; set; }
        public double amount { get; set; }
        public string txnDateTime { get; set; }
        public string authCode { get; set; }
        public string operationNameType { get; set; }
        public string referenceNumber { get; set; }
        public string terminalId { get; set; }
        public string effectiveDate { get; set; }
    }
}
