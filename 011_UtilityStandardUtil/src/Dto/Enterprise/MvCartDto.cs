namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A cart of invoices paid together (dbo.MV_CART) by the customer PayerCan.</summary>
    public class MvCartDto
    {
        public int CartId { get; set; }
        public int PayerCan { get; set; }
    }
}
