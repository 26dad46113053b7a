/*
 * An ASP.NET Core view model derived from BaseViewModel that carries the search and grid flag as
 * properties only.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>The transaction inquiry's search (drawer, user or "ALL", business dates, cart or invoice) and its grid.</summary>
    public class TransactionInquiryVM : BaseViewModel
    {
        /// <summary>
        /// Every search key here is nullable, so a blank field binds as null; CashDrawerId is int?
        /// here, while the other drawer view models hold it as a string.
        /// </summary>
        public int? CashDrawerId { get; set; }
        public string CashDrawerUserId { get; set; }
        public List<SelectListItem> CashDrawerUserIdList { get; set; } = new List<SelectListItem>();
        public DateTime? FromBusDt { get; set; }
        public DateTime? ToBusDt { get; set; }
        public int? CartId { get; set; }
        public int? InvoiceNbr { get; set; }
        public string AppType { get; set; }
        public List<SelectListItem> AppTypeList { get; set; } = new List<SelectListItem>();
        public bool isDisplayGrid { get; set; }
    }
}
