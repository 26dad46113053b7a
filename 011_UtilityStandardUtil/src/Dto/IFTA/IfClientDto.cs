/*
 * Plain status data for an IFTA licensee: status code, its effective date and PrvIfJurSus.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>An IFTA licensee (dbo.IF_CLIENT).</summary>
    public class IfClientDto
    {
        public string AcStatusInd { get; set; }
        public DateTime AcStatEffDt { get; set; }
        public string PrvIfJurSus { get; set; }
    }
}
