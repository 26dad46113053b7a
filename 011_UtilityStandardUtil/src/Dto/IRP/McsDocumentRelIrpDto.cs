namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// A document on file: for an IRP fleet, supplement or vehicle (dbo.MCS_DOCUMENT_REL_IRP: type and
    /// description) or for an account (dbo.MCS_DOCUMENT: type, status, reference and number).
    /// </summary>
    public class McsDocumentRelIrpDto
    {
        public string DocType { get; set; }
        public string DocDesc { get; set; }
        public string DocStatInd { get; set; }
        public int DocRefNbr { get; set; }
        public int DocNbr { get; set; }
    }
}
