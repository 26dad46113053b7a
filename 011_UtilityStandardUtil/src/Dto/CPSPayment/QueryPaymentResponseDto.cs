/*
 * Pairs the session data with the error block; either may be null.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>CPS query answer.</summary>
    public class QueryPaymentResponseDto
    {
        public QueryDto QueryDto { get; set; }
        public CPSErrorMessages ErrorMessages { get; set; }
    }
}
