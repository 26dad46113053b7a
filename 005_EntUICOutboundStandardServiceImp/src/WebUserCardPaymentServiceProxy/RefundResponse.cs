/*
 * Holds the gateway's refund reply: success or declined, and a message.
 */
using System.Xml.Serialization;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    [XmlType(Namespace = "http://gateway.mpg/PaymentService")]
    public class RefundResponse
    {
        public resultType result { get; set; }
        public string message { get; set; }
    }
}
