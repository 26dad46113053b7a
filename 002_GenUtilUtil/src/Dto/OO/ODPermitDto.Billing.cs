using System;

namespace GenUtil.Dto.OO
{
    /// <summary>The third period of a single-trip permit, the account address the permit was issued to, and its electronic term (credit type, approved days).</summary>
    public partial class ODPermitDto
    {
        public DateTime PermitEffDt3 { get; set; }
        public string EtermCreditType { get; set; }
        public int EtermApprovedDays { get; set; }
        public int AccUID { get; set; }
    }
}
