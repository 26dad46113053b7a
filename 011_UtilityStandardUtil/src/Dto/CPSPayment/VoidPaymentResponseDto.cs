/*
 * Pairs the void result with the error block; either may be null.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>CPS void answer.</summary>
    public class VoidPaymentResponseDto
    {
        public VoidPaymentDTO VoidPaymentDTO { get; set; }
        public CPSErrorMessages ErrorMessages { get; set; }
    }
}
