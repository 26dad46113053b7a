/*
 * Session id plus the AtOnce string: the credit request without an amount.
 */
namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>CPS void.</summary>
    public class VoidPaymentRequestDto
    {
        public int PaySessionId { get; set; }
        public string AtOnce { get; set; }
    }
}
