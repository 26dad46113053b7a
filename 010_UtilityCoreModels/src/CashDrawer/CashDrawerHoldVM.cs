using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>
    /// Hold or maintain a cash drawer: the drawer ("id-loc"), the counted amount of each pay type
    /// beside the system's total, the denominations and the comments; also the reconcile search's
    /// location list.
    /// </summary>
    public class CashDrawerHoldVM : BaseViewModel
    {
        public string CashDrawerId { get; set; }
        public string CashDrawerUserId { get; set; }
        public DateTime BusDt { get; set; }
        public string BankCode { get; set; }
        public List<SelectListItem> BankCodeList { get; set; } = new List<SelectListItem>();
        public List<SelectListItem> LocationList { get; set; } = new List<SelectListItem>();
        /// <summary>For maintain: AppResources.CashDrawerOperationTypeAddBal or …RemoveBal.</summary>
        public string OperationType { get; set; }
        public decimal MinFloatAmt { get; set; }
        public decimal MinFloatAmtCAD { get; set; }
        public decimal CurrentBal { get; set; }
        public decimal CurrentBalCAD { get; set; }
        public bool DenFlag { get; set; }
        public List<Denomination> denomination { get; set; } = new List<Denomination>();
        public List<Denomination> denominationCAD { get; set; } = new List<Denomination>();
        public List<MvCdReconPayTypeVM> MvCdReconPayTypeVMList { get; set; } = new List<MvCdReconPayTypeVM>();
        public List<MvCdReconPayTypeVM> MvCdReconPayTypeVMListForCa { get; set; } = new List<MvCdReconPayTypeVM>();
        public CommentsVM CommentsVM1 { get; set; } = new CommentsVM();
        public bool ShowOverrideAuthenticator { get; set; }
        public OverrideAuthenticatorVM overrideAuthenticatorVM { get; set; }
        public string hfCheckDetailFilePath { get; set; }
        public bool isDisplay { get; set; }
    }
}
