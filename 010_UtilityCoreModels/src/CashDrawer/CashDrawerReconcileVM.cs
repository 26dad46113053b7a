/*
 * An ASP.NET Core view model derived from BaseViewModel that holds values only, with no logic. Its
 * lists and CommentsVM1 start non-null, but overrideAuthenticatorVM starts null until a caller
 * sets it. It carries a drawer's amounts side by side with the inquiry search values it came from.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>A held drawer being reconciled (or its reconciliation shown): the amounts by pay type, system, counted and corrected, in USD and CAD.</summary>
    public class CashDrawerReconcileVM : BaseViewModel
    {
        public string CashDrawerId { get; set; }
        public string CashDrawerUserId { get; set; }
        /// <summary>
        /// Nullable, so a model without an id binds as null rather than 0; CREATE_TS below is
        /// nullable for the same reason.
        /// </summary>
        public int? ReconId { get; set; }
        public DateTime BusDt { get; set; }
        public DateTime? CREATE_TS { get; set; }
        public string ReconcileDate { get; set; }
        public string ServiseLoc { get; set; }
        /// <summary>
        /// These four mirror CashDrawerInquiryVM's InqStatus, BusDtFrom, BusDtTo and CurrentPage,
        /// so that search can be carried along with this model.
        /// </summary>
        public string InqStatus { get; set; }
        public DateTime? InqBusDtFrom { get; set; }
        public DateTime? InqBusDtTo { get; set; }
        public int CurrentPage { get; set; }
        public string BankCode { get; set; }
        public List<SelectListItem> BankCodeList { get; set; } = new List<SelectListItem>();
        public decimal Cash { get; set; }
        public decimal CurrentBal { get; set; }
        public decimal CurrentBalCAD { get; set; }
        public decimal InitialFloat { get; set; }
        public decimal InitialFloatCAD { get; set; }
        /// <summary>
        /// Nullable, unlike InitialFloat, so a closing float not yet entered stays null rather than
        /// reading as 0.
        /// </summary>
        public decimal? ClosingFloat { get; set; }
        public decimal? ClosingFloatCAD { get; set; }
        public string SystemTotalOf { get; set; }
        public string UserTotalOf { get; set; }
        /// <summary>
        /// The system and user totals have matching decimal pairs, one set without a suffix and one
        /// ending ForCad.
        /// </summary>
        public decimal SystemTotalOfCashCheckCertifiedFunds { get; set; }
        public decimal UserTotalOfCashCheckCertifiedFunds { get; set; }
        public decimal SystemTotalOfCashCheckCertifiedFundsForCad { get; set; }
        public decimal UserTotalOfCashCheckCertifiedFundsForCad { get; set; }
        public bool CloseCashDrawerFlag { get; set; }
        public bool DenFlag { get; set; }
        public bool IsReconEnquiry { get; set; }
        public bool displayPayTypePopUp { get; set; }
        /// <summary>
        /// Both amount lists start empty; an empty list binds as zero rows rather than null.
        /// </summary>
        public List<ReconcileCashDrAmtVo> ReconcileCashDrVoList { get; set; } = new List<ReconcileCashDrAmtVo>();
        public List<ReconcileCashDrAmtVo> ReconcileCashDrVoListCAD { get; set; } = new List<ReconcileCashDrAmtVo>();
        public List<Denomination> denomination { get; set; } = new List<Denomination>();
        public List<Denomination> denominationCAD { get; set; } = new List<Denomination>();
        public CommentsVM CommentsVM1 { get; set; } = new CommentsVM();
        public bool ShowOverrideAuthenticator { get; set; }
        /// <summary>
        /// Not initialized, unlike CommentsVM1, so it is null unless a caller assigns it, whatever
        /// ShowOverrideAuthenticator says.
        /// </summary>
        public OverrideAuthenticatorVM overrideAuthenticatorVM { get; set; }
        public string hfCheckDetailFilePath { get; set; }
        public string hfLocId { get; set; }
    }
}
