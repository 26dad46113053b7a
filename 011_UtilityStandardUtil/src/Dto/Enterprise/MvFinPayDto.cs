using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A payment (dbo.MV_FIN_PAY) taken in the drawer CashDrId.</summary>
    public class MvFinPayDto
    {
        public int FinTransId { get; set; }
        public int CashDrId { get; set; }
        public DateTime FinPayDt { get; set; }
    }
}
