using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>
    /// The bank deposit of a location's business day (or the deposit being adjusted or discarded): its drawers, the
    /// reconciled totals by pay type and the amounts actually deposited, the floats kept, and where the deposit PDFs go.
    /// </summary>
    public class CashDrawerDepositVM : BaseViewModel
    {
        public string BusDt { get; set; }
        public string DepositDt { get; set; }
        public string SABHRSAccountingDate { get; set; }
        public string ServiseLoc { get; set; }
        public int DepId { get; set; }
        public decimal? EndFloatAmt { get; set; }
        public decimal? EndFloatAmtCAD { get; set; }
        /// <summary>Where the deposit PDFs go (DELTYPE: D display, E e-mail, F fax, P printer) and the address, number or printer.</summary>
        public string ElecDelType { get; set; }
        public string ElecDelTypeValue { get; set; }
        public List<SelectListItem> ElecDelTypeList { get; set; } = new List<SelectListItem>();
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }
        public List<CashDrawerInqVO> cashDrawerInqVOList { get; set; } = new List<CashDrawerInqVO>();
        /// <summary>The reconciled drawers to deposit (null until the page has them).</summary>
        public List<ReconcileCashDrawerVO> ReconcileCashDrawerVOList { get; set; }
        public List<ReconcileCashDrawerVO> ReconcileCashDrawerVOListForCa { get; set; }
        /// <summary>The drawers' reconciled totals by pay type, and the amounts deposited, in USD and CAD.</summary>
        public List<DepositByPaymentType> totalByPaymentTypeUs { get; set; } = new List<DepositByPaymentType>();
        public List<DepositByPaymentType> totalByPaymentTypeCa { get; set; } = new List<DepositByPaymentType>();
        public List<DepositByPaymentType> ActualDepositByPaymentTypeUs { get; set; } = new List<DepositByPaymentType>();
        public List<DepositByPaymentType> ActualDepositByPaymentTypeCa { get; set; } = new List<DepositByPaymentType>();
        public List<Denomination> denomination { get; set; } = new List<Denomination>();
        public List<Denomination> denominationCAD { get; set; } = new List<Denomination>();
        public CommentsVM CommentsVM1 { get; set; } = new CommentsVM();
        public bool ShowOverrideAuthenticator { get; set; }
        public OverrideAuthenticatorVM overrideAuthenticatorVM { get; set; }
        public bool isAdjustAfterDeposit { get; set; }
        public string hfButtonName { get; set; }
        public bool hfIsCheckDetails { get; set; }
        public string hfCheckDetailFilePath { get; set; }
        public string hfLocId { get; set; }
    }

    /// <summary>An amount of a pay type on the deposit page.</summary>
    public class DepositByPaymentType
    {
        public string payType { get; set; }
        public string PayTypeDesc { get; set; }
        public decimal? TotalAmt { get; set; }
    }
}
