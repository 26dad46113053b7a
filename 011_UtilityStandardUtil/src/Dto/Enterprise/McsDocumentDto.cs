using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A document of an account as the details form collects it.</summary>
    public class McsDocumentDto
    {
        public int AccountNbr { get; set; }
        public string ApplicationType { get; set; }
        public int DocRefNbr { get; set; }
        public string DocStatInd { get; set; }
        public string OfficeId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public int DocNbr { get; set; }
    }
}
