namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A service fee of an IFTA or fuel tax invoice (InvId is its invoice number) in a cart (dbo.MV_CART_SRVC_FEE), of the service transaction SrvcTransId.</summary>
    public class MvCartSrvcFeeDto
    {
        public int InvId { get; set; }
        public long SrvcTransId { get; set; }
        public string SrvcTransFeeNm { get; set; }
        public string SrvcTransGlCd { get; set; }
        public decimal FeeM { get; set; }
    }
}
