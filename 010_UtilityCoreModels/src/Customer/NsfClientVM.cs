using System;

namespace Utility.Core.Models.Customer
{
    /// <summary>A bad (NSF) cheque row of the details form.</summary>
    public class NsfClientVM
    {
        public decimal? CheckAmt { get; set; }
        public DateTime? CheckDate { get; set; }
        public string CheckNbr { get; set; }
    }
}
