namespace GenUtil.Dto.vo
{
    /// <summary>
    /// A document handed to the document management service: its code (type), number
    /// (dbo.MCS_DOCUMENT), reference number there and the scan queue it is put in.
    /// </summary>
    public class DocumentsVo
    {
        public string DocumentCode { get; set; }
        public int DocNo { get; set; }
        public string DocumentRefNo { get; set; }
        public int QueueId { get; set; }
    }
}
