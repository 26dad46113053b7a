namespace GenUtil.Dto.OO
{
    /// <summary>
    /// An address of a permit account (coo.MCS_PERMIT_ADDR); AddrTypeInd P physical, M1-M3 mailing.
    /// </summary>
    public class McsPermitAddrDto
    {
        public int AddrUid { get; set; }
        public int AccountNbr { get; set; }
        public string AddrTypeInd { get; set; }
        public string AddrLine1 { get; set; }
        public string AddrLine2 { get; set; }
        public string City { get; set; }
        public string Jur { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
    }
}
