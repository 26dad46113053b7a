/*
 * Holds one uploaded document's record. Path and FileName are kept as separate strings, so joining
 * them into one location is left to callers. DocNbr is an int that reads zero when unset, and the
 * audit times are non-nullable.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A document uploaded with a self-registration request (dbo.MCS_SELF_REG_DOC): folder and file name.</summary>
    public class McsSelfRegDocDto
    {
        public int DocNbr { get; set; }
        public string DocType { get; set; }
        public string Path { get; set; }
        public string FileName { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string WorkstationId { get; set; }
        public string OfficeId { get; set; }
    }
}
