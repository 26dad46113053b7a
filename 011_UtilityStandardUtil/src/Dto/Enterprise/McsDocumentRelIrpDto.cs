namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A document on file for an account (dbo.MCS_DOCUMENT).</summary>
    public class McsDocumentRelIrpDto
    {
        public string DocType { get; set; }
        public string DocStatInd { get; set; }
        public int DocRefNbr { get; set; }
        public int DocNbr { get; set; }
    }
}
