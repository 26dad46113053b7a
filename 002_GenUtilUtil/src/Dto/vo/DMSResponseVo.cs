using System.Collections.Generic;

namespace GenUtil.Dto.vo
{
    /// <summary>
    /// The documents as the document management service queued them, and where to scan them now.
    /// </summary>
    public class DMSResponseVo
    {
        public List<DocumentsVo> DocumentsVos { get; set; }
        public string DMSRedirectionURL { get; set; }
    }
}
