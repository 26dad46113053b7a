using System;

namespace Utility.Standard.Dto.FTAX
{
    /// <summary>A fuel tax licensee (dbo.FT_CLIENT).</summary>
    public class FtClientDto
    {
        public string AcStatusInd { get; set; }
        public DateTime AcStatEffDt { get; set; }
    }
}
