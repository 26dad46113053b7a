namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A service provider (by its account number) that an account has authorized to act for it
    /// (coo.MCS_PERMIT_SRVC_PROVIDER).
    /// </summary>
    public class McsPermitSrvcProviderDto
    {
        public int AccountNbr { get; set; }
        public int SrvcPrvdrId { get; set; }
    }
}
