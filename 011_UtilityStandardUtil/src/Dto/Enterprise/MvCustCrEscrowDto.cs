namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A credit in a customer's escrow (dbo.MV_CUST_CR_ESCROW) of a pay type (UIESCENT, UIESCIRP, UIESCIFT).</summary>
    public class MvCustCrEscrowDto
    {
        public int Can { get; set; }
        public string EscrowPayType { get; set; }
        public decimal CrAmtCur { get; set; }
    }
}
