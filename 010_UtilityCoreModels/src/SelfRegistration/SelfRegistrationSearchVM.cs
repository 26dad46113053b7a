using Utility.Core.Util;

namespace Utility.Core.Models.SelfRegistration
{
    /// <summary>The self-registration search page: who registers (TIN, USDOT, e-mail), or a service provider for whom.</summary>
    public class SelfRegistrationSearchVM : BaseViewModel
    {
        public string Tin { get; set; }
        public string UsdotNbr { get; set; }
        public string EmailAddr { get; set; }
        public string ReEnterEmailAddr { get; set; }
        public string SrvcPrvdrId { get; set; }
        public bool IsServiceProvider { get; set; }
    }
}
