/*
 * Holds one void result as plain properties. Amount here is an int, whereas QueryDto and RefundDto
 * use decimal, so code moving an amount between these types needs an explicit conversion. It also
 * carries SettleState, Seq and LastError, which the other session types lack, and all its times
 * stay strings.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>A CPS void.</summary>
    public class VoidPaymentDTO
    {
        public int PaySessionId { get; set; }
        public int PayTxnId { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string SessionState { get; set; }
        public string SettleState { get; set; }
        public int Amount { get; set; }
        public string Batch { get; set; }
        public string Seq { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorString { get; set; }
        public string LastError { get; set; }
        public string GwyAuthCode { get; set; }
        public string GwyAuthTime { get; set; }
        public string GwyTxnNumber { get; set; }
        public string Tid { get; set; }
        public string NameOnCard { get; set; }
        public string EffectiveDate { get; set; }
        public string MerchantOrderNumber { get; set; }
        public string LastUpdated { get; set; }
    }
}
