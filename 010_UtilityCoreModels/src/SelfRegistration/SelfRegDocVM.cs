namespace Utility.Core.Models.SelfRegistration
{
    /// <summary>A document of a request: its type (code table SELFREGDOC) and the uploaded file's folder and name.</summary>
    public class SelfRegDocVM
    {
        public string DocDesc { get; set; }
        public string DocType { get; set; }
        public string DocName { get; set; }
        public string DocPath { get; set; }
        public string DocNumber { get; set; }
    }
}
