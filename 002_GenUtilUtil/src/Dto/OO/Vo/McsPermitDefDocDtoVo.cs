using System;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>A row of the document grid: a required document with its status (O outstanding, C collected) and reference.</summary>
    [Serializable]
    public class McsPermitDefDocDtoVo
    {
        public int PermitDefSeqNbr { get; set; }
        public string DocName { get; set; }
        public string DocDesc { get; set; }
        public string DocumentTypeCode { get; set; }
        public string Status { get; set; }
        public int DocumentRefNo { get; set; }
    }
}
