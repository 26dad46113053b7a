using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A location's business day (MV_BUSINESS_DAY: STATUS_IND O open, P partly deposited, C closed) with its opening floats (CAD, USD).</summary>
    public class MvBusinessDayDto
    {
        public string LocId { get; set; }
        public string LocName { get; set; }
        public DateTime BusDt { get; set; }
        public string StatusInd { get; set; }
        public decimal BusFlAmt { get; set; }
        public decimal UsBusFlAmt { get; set; }
    }
}
