namespace Utility.Core.Models.SelfRegistration
{
    /// <summary>A service provider named in a request: its account and business name.</summary>
    public class ServiceProviderDetVM
    {
        public string SrvcPrvdrId { get; set; }
        public string SrvcName { get; set; }
    }
}
