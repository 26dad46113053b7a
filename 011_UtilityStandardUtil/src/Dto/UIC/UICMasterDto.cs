/*
 * Plain settable values recording one call to an outside interface, which operation ran, its
 * request and response text, and when, by whom, from which workstation and office.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>Audit of one call to an outside interface (UICMASTER).</summary>
    public class UICMasterDto
    {
        public int UicId { get; set; }
        public string InterfaceType { get; set; }
        public string Operation { get; set; }
        public string RequestXml { get; set; }
        public string ResponseXml { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUser { get; set; }
        public string WorkStation { get; set; }
        public string OfficeId { get; set; }
    }
}
