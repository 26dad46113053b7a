using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A bad (NSF) cheque of a client (dbo.MCS_NSF_CHECK).</summary>
    public class EntNsfCheckDto
    {
        public int accNo { get; set; }
        public string CheckNo { get; set; }
        public decimal CheckAmt { get; set; }
        public DateTime CheckDate { get; set; }
    }
}
