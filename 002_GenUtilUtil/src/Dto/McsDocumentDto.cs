namespace GenUtil.Dto
{
    /// <summary>A document collected for an account (dbo.MCS_DOCUMENT); DocStatInd C collected.</summary>
    public class McsDocumentDto
    {
        public int DocNbr { get; set; }
        public int AccountNbr { get; set; }
        public string ApplicationType { get; set; }
        public int DocRefNbr { get; set; }
        public string DocStatInd { get; set; }
    }
}
