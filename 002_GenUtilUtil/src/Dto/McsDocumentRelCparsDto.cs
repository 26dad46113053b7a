/*
 * Carries one row linking a collected document (DocNbr) to a permit supplement, which is
 * identified by account, permit code, year, month, sequence and supplement number.
 */
namespace GenUtil.Dto
{
    /// <summary>The link of a collected document to a permit supplement (dbo.MCS_DOCUMENT_REL_CPARS).</summary>
    public class McsDocumentRelCparsDto
    {
        public int DocNbr { get; set; }
        public int AccountNbr { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// Year and month are shorts, as in the other permit DTOs that use the same supplement key.
        /// </summary>
        public short PermitCcyy { get; set; }
        public short PermitMm { get; set; }
        public string PermitCd { get; set; }
        public string PermitNbr { get; set; }
        public int SeqNbr { get; set; }
        public short SupNbr { get; set; }
        public int VehId { get; set; }
        public string ModuleName { get; set; }
    }
}
