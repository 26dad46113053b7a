/*
 * Outcome of an MPG gateway call: success or declined.
 */
using System.Xml.Serialization;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    [XmlType(Namespace = "http://gateway.mpg/PaymentService")]
    public enum resultType
    {
        success, declined
    }
}
