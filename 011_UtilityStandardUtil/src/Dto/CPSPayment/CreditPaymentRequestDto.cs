/*
 * Names the session by integer id and the decimal amount; AtOnce is an uninterpreted string.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>CPS credit.</summary>
    public class CreditPaymentRequestDto
    {
        public int PaySessionId { get; set; }
        public decimal CreditAmount { get; set; }
        public string AtOnce { get; set; }
    }
}
