using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A web application waiting for processing (coo.MCS_PERMIT_WEB_PROCESS).</summary>
    public class PermitWebProcessDto
    {
        public int WebProcessId { get; set; }
        public string StatusInd { get; set; }
        public string SrvcLocation { get; set; }
    }
}
