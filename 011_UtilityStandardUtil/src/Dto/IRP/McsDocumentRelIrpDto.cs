namespace Utility.Standard.Dto.IRP
{
    /// <summary>A document filed for an IRP fleet, supplement or vehicle (dbo.MCS_DOCUMENT_REL_IRP).</summary>
    public class McsDocumentRelIrpDto
    {
        public string DocType { get; set; }
        public string DocDesc { get; set; }
    }
}
