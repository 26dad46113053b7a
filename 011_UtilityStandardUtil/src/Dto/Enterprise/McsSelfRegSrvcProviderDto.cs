using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A service provider named in a self-registration request (dbo.MCS_SELF_REG_SRVC_PROVIDER); Name is the provider's business name.</summary>
    public class McsSelfRegSrvcProviderDto
    {
        public int SrvcPrvdrId { get; set; }
        public string Name { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string WorkstationId { get; set; }
        public string OfficeId { get; set; }
    }
}
