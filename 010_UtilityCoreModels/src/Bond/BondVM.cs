/*
 * Holds the bond page's form values and has no logic of its own. It carries the customer's
 * identity as text, the one bond's fields, and SelectListItem lists that fill each dropdown beside
 * the value picked in it.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Util;

namespace Utility.Core.Models.Bond
{
    /// <summary>
    /// The bond page (BondDetails): the customer (read-only) and one bond. Dates are MM/dd/yyyy;
    /// bondUniqueId is blank for a new bond.
    /// </summary>
    public class BondVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string LegalName { get; set; }
        public string DBA { get; set; }
        public string TIN { get; set; }
        public string USDOTNo { get; set; }

        /// <summary>
        /// Each code here has a matching List of SelectListItem with its dropdown options, and
        /// these lists stay null until something sets them.
        /// </summary>
        public string LicenseType { get; set; }
        public List<SelectListItem> LicenseTypeList { get; set; }
        public string BondType { get; set; }
        public List<SelectListItem> BondTypeList { get; set; }
        public string LocNo { get; set; }
        public string BondStatus { get; set; }
        public List<SelectListItem> BondStatusList { get; set; }
        /// <summary>The status the bond had when the page was shown.</summary>
        public string oldBondStatus { get; set; }
        public string BondStatusDate { get; set; }
        public string bondUniqueId { get; set; }
        /// <summary>
        /// The amount is nullable, so an empty amount box binds to null, not zero.
        /// </summary>
        public decimal? BondAmount { get; set; }
        public string BondReason { get; set; }
        public List<SelectListItem> BondReasonList { get; set; }
        public string BondEffDate { get; set; }
        public string BondExpDate { get; set; }
        public string BondNbr { get; set; }
        public string BankName { get; set; }
        public string BondPrdFrmDate { get; set; }
        public string BondPrdToDate { get; set; }

        /// <summary>
        /// The comment section has no initializer, so it is null unless assigned.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public bool commentVisible { get; set; }
    }
}
