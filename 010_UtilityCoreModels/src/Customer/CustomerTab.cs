namespace Utility.Core.Models.Customer
{
    /// <summary>The IRP tab of the customer inquiry.</summary>
    public class CustomerTab
    {
        public int? Can { get; set; }
        public string StatusCode { get; set; }
        public string StatusEffDate { get; set; }
    }
}
