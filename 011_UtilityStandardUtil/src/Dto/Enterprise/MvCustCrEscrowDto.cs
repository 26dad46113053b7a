namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A customer's credit before and after an invoice used it (dbo.MV_CUST_CR_ESCROW).</summary>
    public class MvCustCrEscrowDto
    {
        public decimal CrAmtPrev { get; set; }
        public decimal CrAmtCur { get; set; }
    }
}
