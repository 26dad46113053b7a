/*
 * Pairs the credit result with the error block; either may be null.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>CPS credit answer.</summary>
    public class CreditPaymentResponseDto
    {
        public RefundDto RefundDto { get; set; }
        public CPSErrorMessages ErrorMessages { get; set; }
    }
}
