namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A deposit's count of one bill or coin (MV_DEPO_DENOMINATION).</summary>
    public class MvDepoDenominationDto
    {
        public string CurrType { get; set; }
        public string BillCoin { get; set; }
        public int BillCnt { get; set; }
    }
}
