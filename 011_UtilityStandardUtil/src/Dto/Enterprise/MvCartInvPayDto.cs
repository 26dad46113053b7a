/*
 * Plain row joining a cart to one invoice, with a priority and the amount to pay in each currency.
 */
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An invoice in a cart (MV_CART_INV_PAY).</summary>
    public class MvCartInvPayDto
    {
        public int CartId { get; set; }
        public int InvId { get; set; }
        public int PriorityId { get; set; }
        public decimal CartPayAmtCad { get; set; }
        public decimal CartPayAmtUsd { get; set; }
    }
}
