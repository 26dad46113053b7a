namespace Utility.Core.Models.Customer
{
    /// <summary>The fuel tax tab of the customer inquiry.</summary>
    public class CustomerFTAXtabVM
    {
        public int Can { get; set; }
        public string StatusCode { get; set; }
        public string StatusEffDate { get; set; }
        public string TotalOutstandingDue { get; set; }
    }
}
