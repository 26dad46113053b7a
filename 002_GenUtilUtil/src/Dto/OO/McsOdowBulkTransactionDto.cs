using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit that a bulk transaction (amend or hold) of a source permit takes along
    /// (coo.MCS_ODOW_BULK_TRANSACTION): the Source* keys are the source supplement's, the others the
    /// destination's.
    /// </summary>
    public class McsOdowBulkTransactionDto
    {
        public int SourceAccountNbr { get; set; }
        public string SourcePermitCode { get; set; }
        public short SourcePermitYear { get; set; }
        public short SourcePermitMonth { get; set; }
        public int SourceSupSeqNbr { get; set; }
        public short SourceSupNbr { get; set; }
        public int AccountNbr { get; set; }
        public string PermitCode { get; set; }
        public short PermitYear { get; set; }
        public short PermitMonth { get; set; }
        public int SupSeqNbr { get; set; }
        public short SupNbr { get; set; }
        public string WorkStationId { get; set; }
        public string OfficeId { get; set; }
        public DateTime CreateTS { get; set; }
        public string CreateUserId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
    }
}
