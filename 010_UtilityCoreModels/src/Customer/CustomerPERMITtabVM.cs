namespace Utility.Core.Models.Customer
{
    /// <summary>The permit tab of the customer inquiry.</summary>
    public class CustomerPERMITtabVM
    {
        public int Can { get; set; }
        public string status { get; set; }
    }
}
