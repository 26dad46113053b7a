namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A deposit's total for one pay type (MV_DEPOSIT_PAY_TYPE).</summary>
    public class MvDepositPayTypeDto
    {
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public string CurrType { get; set; }
        public decimal TotalDepositAmtCad { get; set; }
    }
}
