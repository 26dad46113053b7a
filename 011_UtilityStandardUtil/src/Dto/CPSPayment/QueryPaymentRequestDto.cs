/*
 * Carries only the integer session id, zero when unset.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>CPS query.</summary>
    public class QueryPaymentRequestDto
    {
        public int PaySessionId { get; set; }
    }
}
