namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A held work-queue item with its supplement, account and contact (the hold-queue job).
    /// </summary>
    public class PermitVo
    {
        public int QueueId { get; set; }
        public int ContactUid { get; set; }
        public int AccountNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string LegalName { get; set; }
        public string PermitCD { get; set; }
        public short PermitCCYY { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public short SuppNbr { get; set; }
        public string SupTypeInd { get; set; }
        public string SupTypeDescription { get; set; }
        public string PermitAppStatus { get; set; }
    }
}
