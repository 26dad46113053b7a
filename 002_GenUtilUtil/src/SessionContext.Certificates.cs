using System.Collections.Generic;

namespace GenUtil.Util
{
    public partial class SessionContext
    {
        /// <summary>The status the certificate search keeps to ("" any).</summary>
        public string PermitStatus { get; set; }
        public string ModuleName { get; set; }

        /// <summary>
        /// The documents scanned in this session (the document management service hands them back):
        /// document reference number by permit number.
        /// </summary>
        public Dictionary<string, string> DocumentNameArray { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, string> getDocumentNameArray()
        {
            return DocumentNameArray;
        }

        public int getTransectionId()
        {
            return TransectionId;
        }
    }
}
