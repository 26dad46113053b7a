namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A deposit's total for one pay type (MV_DEPOSIT_PAY_TYPE).</summary>
    public class MvDepositPayTypeDto
    {
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public string CurrType { get; set; }
        public int DepId { get; set; }
        /// <summary>The amounts deposited and the drawers' reconciled totals, in CAD and USD.</summary>
        public decimal TotalDepositAmtCad { get; set; }
        public decimal TotalDepositAmtUsd { get; set; }
        public decimal TotalReconAmtCad { get; set; }
        public decimal TotalReconAmtUsd { get; set; }
    }
}
