namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A service fee of a cart (MV_CART_SRVC_FEE).</summary>
    public class MvCartSrvcFeeDto
    {
        public long SrvcTransId { get; set; }
        public string SrvcTransFeeNm { get; set; }
        public string SrvcTransGlCd { get; set; }
        public decimal FeeM { get; set; }
    }
}
