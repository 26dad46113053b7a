using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>One pay type row of a count: the system's total, the counted total, and the reason for a difference.</summary>
    public class MvCdReconPayTypeVM
    {
        public string PayDesc { get; set; }
        public decimal SystemTotal { get; set; }
        public int count { get; set; }
        public decimal Total { get; set; }
        public string ReasonCode { get; set; }
        public List<SelectListItem> ReasonCodeList { get; set; } = new List<SelectListItem>();
    }
}
