namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>The count of one bill or coin: billCoin its face value, billAmt how many, denTotal their value.</summary>
    public class DenominationVo
    {
        public string billCoin { get; set; }
        public int billAmt { get; set; }
        public decimal denTotal { get; set; }
    }
}
