using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A held cash drawer with its latest count (dbo.MV_CASH_DR, dbo.MV_CD_RECON); the amounts without Usd are CAD.</summary>
    public class ReconcileCashDrawerVO
    {
        public int CashDrId { get; set; }
        public string LocId { get; set; }
        public string UserId { get; set; }
        public int ReconcileId { get; set; }
        public DateTime ReconDt { get; set; }
        public string BankCode { get; set; }
        public decimal StartFlAmt { get; set; }
        public decimal StartFlAmtUsd { get; set; }
        public decimal PayRecAmt { get; set; }
        public decimal PayRecAmtUsd { get; set; }
        public decimal EndFlAmt { get; set; }
        public decimal EndFlAmtUsd { get; set; }
        /// <summary>The deposit of the count (0: none); on the deposit page, the row's label and its amounts by pay type.</summary>
        public int DepId { get; set; }
        public string PayType { get; set; }
        public bool SelectedFlag { get; set; }
        public List<DepositCashDrawerVO> PaymentList { get; set; } = new List<DepositCashDrawerVO>();
    }
}
