/*
 * Carries card data, an error collection and the back-out flag and type for the LogCardPayment
 * call.
 */
namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>IMSService.LogCardPayment.</summary>
    public class LogCardPaymentRequest
    {
        public LcsCreditCardDto creditCardInfo { get; set; }
        public Utility.Standard.Util.AppErrors appErrors { get; set; }
        public string BackoutType { get; set; }
        public bool backOut { get; set; }
    }
}
