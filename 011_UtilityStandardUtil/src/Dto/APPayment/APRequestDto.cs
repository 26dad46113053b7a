/*
 * Plain property bag of three keys; unset integer keys stay zero.
 */
namespace Utility.Standard.Dto.APPayment
{
    /// <summary>An AP vendor lookup.</summary>
    public class APRequestDto
    {
        public int addressIDField { get; set; }
        public string taxIDField { get; set; }
        public int vendorIDField { get; set; }
    }
}
