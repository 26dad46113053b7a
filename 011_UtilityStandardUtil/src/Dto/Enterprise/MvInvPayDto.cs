namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An invoice paid in a cart (dbo.MV_INV_PAY) by the payment FinTransId.</summary>
    public class MvInvPayDto
    {
        public int InvId { get; set; }
        public int? FinTransId { get; set; }
        public int SrvcTransId { get; set; }
    }
}
