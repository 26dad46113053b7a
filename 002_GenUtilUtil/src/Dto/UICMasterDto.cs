using System;

namespace GenUtil.Dto
{
    /// <summary>
    /// One row of dbo.UICMASTER: the audit of one call through an interface (request, response and
    /// outcome). UicId is set by the insert.
    /// </summary>
    public class UICMasterDto
    {
        public int UicId { get; set; }
        public string InterfaceType { get; set; }
        public string Operation { get; set; }
        public string RequestXml { get; set; }
        public string ResponseXml { get; set; }
        /// <summary>
        /// "0" when the call was answered, "-1" when it failed.
        /// </summary>
        public string ReturnStatus { get; set; }
        public string FailureCode { get; set; }
        public string FailureReason { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUser { get; set; }
        public string WorkStation { get; set; }
        public string OfficeId { get; set; }
    }
}
