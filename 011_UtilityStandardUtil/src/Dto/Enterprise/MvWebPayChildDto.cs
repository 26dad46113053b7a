namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A pay method of a web payment (MV_WEB_PAY_CHILD).</summary>
    public class MvWebPayChildDto
    {
        public int WebPayUid { get; set; }
        public string PayType { get; set; }
        public decimal PayAmt { get; set; }
        public string PayStatInd { get; set; }
    }
}
