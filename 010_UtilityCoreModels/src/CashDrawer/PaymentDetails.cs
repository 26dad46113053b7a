namespace Utility.Core.Models.CashDrawer
{
    /// <summary>A payment of a cart by pay type, or a "Total" row.</summary>
    public class PaymentDetails
    {
        public string PaymentType { get; set; }
        public string PaymentNo { get; set; }
        public decimal PaymentAmt { get; set; }
    }
}
