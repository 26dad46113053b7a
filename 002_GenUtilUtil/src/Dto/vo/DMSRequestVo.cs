using System.Collections.Generic;
using GenUtil.Util;

namespace GenUtil.Dto.vo
{
    /// <summary>
    /// Documents to scan in the document management service (ScanNowOrLater Y now, L later).
    /// </summary>
    public class DMSRequestVo
    {
        public List<DocumentsVo> DocumentsVos { get; set; }
        public string DMSRedirectionURL { get; set; }
        public string ScanNowOrLater { get; set; }
        public SessionContext Context { get; set; }
        public string AppType { get; set; }
        public string Module { get; set; }
        public string ModuleKey { get; set; }
    }
}
