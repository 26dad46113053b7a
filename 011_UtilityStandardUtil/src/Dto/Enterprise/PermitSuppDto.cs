using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// A permit supplement: the Enterprise permit supplement of an invoice (dbo.ENT_PERMIT_SUP:
    /// SupTypeInd NPMT, UPMT, RPMT or DPMT) or the IRP fleet supplement a permit was issued in
    /// (dbo.MCS_IRP_PERMIT_SUPP: SupNo, PermitYr).
    /// </summary>
    public class PermitSuppDto
    {
        public string SupTypeInd { get; set; }
        public DateTime SupEffDt { get; set; }
        public DateTime PaymentDt { get; set; }
        public int SupNo { get; set; }
        public int PermitYr { get; set; }
    }
}
