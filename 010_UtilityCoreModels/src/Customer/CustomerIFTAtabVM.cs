/*
 * A plain data holder: Can is an int, and every other value is text.
 */
namespace Utility.Core.Models.Customer
{
    /// <summary>The IFTA tab of the customer inquiry.</summary>
    public class CustomerIFTAtabVM
    {
        public int Can { get; set; }
        public string StatusCode { get; set; }
        public string StatusEffDate { get; set; }
        /// <summary>
        /// Licence status, kept apart from StatusCode.
        /// </summary>
        public string LicensStatus { get; set; }
        public string TotalOutstandingDue { get; set; }
    }
}
