namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A history entry of a permit account (coo.MCS_PERMIT_ACCOUNT_HIST): the account version it kept
    /// (PermitClientUID, that version's ACCOUNT_UID) and the uids of its address set
    /// (coo.MCS_PERMIT_ADDR_HIST) and of its reporting services (coo.MCS_PERMIT_SRVC_PROVIDER_HIST).
    /// </summary>
    public class ODAccountHistDto
    {
        public int AccountNbr { get; set; }
        public int PermitClientUID { get; set; }
        public int PermitClientAddrUID { get; set; }
        public int PermitReportUID { get; set; }
    }
}
