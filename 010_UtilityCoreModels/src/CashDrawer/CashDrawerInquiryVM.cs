/*
 * An ASP.NET Core view model derived from BaseViewModel that only carries values between page and
 * controller, with no logic of its own. Every list starts empty, so a view can enumerate it
 * without a null check.
 */
using System;
using System.Collections.Generic;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>The cash drawer inquiry: the search (drawer, user, status, business dates) and one drawer's totals by pay type.</summary>
    public class CashDrawerInquiryVM : BaseViewModel
    {
        public string CashDrawerId { get; set; }
        public string CashDrawerUserId { get; set; }
        public string InqStatus { get; set; }
        public string Status { get; set; }
        public DateTime BusDt { get; set; }
        /// <summary>
        /// These bounds are nullable, unlike BusDt, so a blank search date binds as null rather
        /// than DateTime.MinValue.
        /// </summary>
        public DateTime? BusDtFrom { get; set; }
        public DateTime? BusDtTo { get; set; }
        public string ServiseLoc { get; set; }
        public int ReconId { get; set; }
        public int CurrentPage { get; set; }
        public decimal CurrentBal { get; set; }
        public decimal CurrentBalCAD { get; set; }
        public decimal Float { get; set; }
        public decimal FloatCAD { get; set; }
        public decimal Withdrawal { get; set; }
        public decimal WithdrawalCAD { get; set; }
        /// <summary>
        /// This list and the ForCa list below share the element type MvCdReconPayTypeDto and are
        /// filled separately.
        /// </summary>
        public List<MvCdReconPayTypeDto> MvCdReconPayTypeList { get; set; } = new List<MvCdReconPayTypeDto>();
        public List<MvCdReconPayTypeDto> MvCdReconPayTypeListForCa { get; set; } = new List<MvCdReconPayTypeDto>();
        /// <summary>
        /// Starts as a new CommentsVM, so comment fields never need a null check.
        /// </summary>
        public CommentsVM CommentsVM1 { get; set; } = new CommentsVM();
        public bool fromBack { get; set; }
        public bool hfBankCodeReqF { get; set; }
        public bool isDisplayGrid { get; set; }
        public string hfCheckDetailFilePath { get; set; }
    }
}
