namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A row of the bulk selection grid: another permit of the same application.
    /// </summary>
    public class BulkTransactionPermitsVO
    {
        public int AccountNbr { get; set; }
        public string PermitCode { get; set; }
        public short PermitYear { get; set; }
        public short PermitMonth { get; set; }
        public int SupplimentSeqNbr { get; set; }
        public short SuppNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string PermitNbr { get; set; }
        public string LastUpdUserId { get; set; }
        public string PermitIssueTS { get; set; }
        public string BulkPermitStatus { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsChecked { get; set; }
    }
}
