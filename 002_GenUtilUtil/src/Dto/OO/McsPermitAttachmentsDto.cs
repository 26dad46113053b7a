using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A payment attachment (PDF) of a supplement (coo.MCS_PERMIT_ATTACHMENTS); AttachmentId 0 until stored.</summary>
    public class McsPermitAttachmentsDto
    {
        public int AttachmentId { get; set; }
        public int AccountNbr { get; set; }
        public string PermitCd { get; set; }
        public short PermitCcyy { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public short SupNbr { get; set; }
        public string AttachmentName { get; set; }
    }
}
