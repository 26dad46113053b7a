namespace Utility.Standard.Dto.OO
{
    /// <summary>A service provider a permit account has authorized (coo.MCS_PERMIT_SRVC_PROVIDER).</summary>
    public class McsPermitSrvcProviderDto
    {
        public int SrvcPrvdrId { get; set; }
    }
}
