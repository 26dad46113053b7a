/*
 * Holds one document rule of a permit type version. IsMandatory is a string flag and MinCountNbr
 * an integer minimum count.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A document the permit type version requires (coo.MCS_PERMIT_DEF_DOC).</summary>
    public class McsPermitDefDocDto
    {
        public int PermitDefSeqNbr { get; set; }
        public string DocName { get; set; }
        public string DocDesc { get; set; }
        public string DocumentClassCode { get; set; }
        public string IsMandatory { get; set; }
        public int MinCountNbr { get; set; }
    }
}
