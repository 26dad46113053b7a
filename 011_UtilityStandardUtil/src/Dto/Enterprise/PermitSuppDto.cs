using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The Enterprise permit supplement of an invoice (dbo.ENT_PERMIT_SUP): SupTypeInd NPMT, UPMT, RPMT or DPMT.</summary>
    public class PermitSuppDto
    {
        public string SupTypeInd { get; set; }
        public DateTime SupEffDt { get; set; }
        public DateTime PaymentDt { get; set; }
    }
}
