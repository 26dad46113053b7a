namespace Utility.Core.Models.Customer
{
    /// <summary>The business licence tab of the customer inquiry (it shows no values).</summary>
    public class CustomerOPAHMLtabVM
    {
    }
}
