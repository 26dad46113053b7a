namespace GenUtil.Dto.OO
{
    /// <summary>
    /// What a document (DocNbr) is kept for: a permit supplement, by the module that filed it
    /// (coo.MCS_DOCUMENT_REL_CPARS); DocType the permit number the document is for.
    /// </summary>
    public class McsDocumentRelCparsDto
    {
        public int DocNbr { get; set; }
        public int AccountNbr { get; set; }
        public string DocType { get; set; }
        public string PermitCd { get; set; }
        public short PermitCcyy { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public short SupNbr { get; set; }
        public string PermitNbr { get; set; }
        public string ModuleName { get; set; }
    }
}
