/*
 * Holds the state of one payment session as plain properties. Amount is a nullable decimal, so an
 * absent amount stays null rather than reading zero. The gateway times and dates stay strings, so
 * no parsing or time-zone handling happens in this type.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>A CPS payment session.</summary>
    public class QueryDto
    {
        public int PaySessionId { get; set; }
        public int PayTxnId { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string SessionState { get; set; }
        public string NameOnCard { get; set; }
        public string MaskedCard { get; set; }
        public string CcType { get; set; }
        public decimal? Amount { get; set; }
        public string GwyAuthCode { get; set; }
        public string GwyAuthTime { get; set; }
        public string GwyTxnNumber { get; set; }
        public string Tid { get; set; }
        public string ProductId { get; set; }
        public string EffectiveDate { get; set; }
        public string LastUpdated { get; set; }
    }
}
