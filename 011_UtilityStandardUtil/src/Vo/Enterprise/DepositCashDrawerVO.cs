namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A pay type's amount on the deposit page (TotAmt CAD, TotAmtUsd USD).</summary>
    public class DepositCashDrawerVO
    {
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public string CurrType { get; set; }
        public int Priority_order { get; set; }
        public decimal TotAmt { get; set; }
        public decimal TotAmtUsd { get; set; }
    }
}
