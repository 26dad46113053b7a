/*
 * Holds the customer inquiry search criteria, the client-type options and the flags for history
 * and for showing the results grid.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;

namespace Utility.Core.Models.Customer
{
    /// <summary>The customer inquiry search page; its grid is filled by getCustListForEnq.</summary>
    public class CustomerInquirySearchVM : BaseViewModel
    {
        /// <summary>
        /// Nullable, so an empty account number field binds as null rather than as 0.
        /// </summary>
        public int? AccountNo { get; set; }
        public string TIN { get; set; }
        public string BN { get; set; }
        public string USDOTNo { get; set; }
        public string ParentRin { get; set; }
        public string NscNumber { get; set; }
        public string LegalName { get; set; }
        public string DBA { get; set; }
        public string LastName { get; set; }
        public string clientType { get; set; }
        /// <summary>
        /// Starts as an empty list, so the view can iterate it before any option is added.
        /// </summary>
        public List<SelectListItem> clientTypeList { get; set; } = new List<SelectListItem>();
        public bool isHistoryCheck { get; set; }
        public string histChk { get; set; }
        public bool isDisplayGrid { get; set; }
    }
}
