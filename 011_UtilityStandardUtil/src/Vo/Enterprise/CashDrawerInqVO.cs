using System;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A drawer of a business day, as the deposit page lists it.</summary>
    public class CashDrawerInqVO
    {
        public int CashDrId { get; set; }
        public string UserId { get; set; }
        public string DrStat { get; set; }
        public string ReconcileDate { get; set; }
        public DateTime LastUpdTs { get; set; }
    }
}
