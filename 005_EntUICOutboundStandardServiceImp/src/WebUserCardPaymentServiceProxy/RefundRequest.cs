/*
 * Carries a refund request to the MPG gateway: the amount, the office and operator numbers, the
 * transaction id, and the program and application codes. XmlSerializer writes amount only when
 * amountSpecified is true.
 */
using System.Xml.Serialization;

namespace EntUICOutbound.Standard.WebUserCardPaymentServiceProxy
{
    [XmlType(Namespace = "http://gateway.mpg/PaymentService")]
    public class RefundRequest
    {
        public double amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        public string officeNo { get; set; }
        public string operatorNo { get; set; }
        public string transactionId { get; set; }
        public string programCode { get; set; }
        public string appCode { get; set; }
    }
}
