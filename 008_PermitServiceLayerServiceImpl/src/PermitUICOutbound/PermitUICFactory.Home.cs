using PermitUICOutbound.Service.Impl;

namespace PermitUICOutbound.Service
{
    /// <summary>
    /// The services of the Enterprise side that the permit pages call.
    /// </summary>
    public partial class PermitUICFactory
    {
        public static EntCustomerService getEntCustomerService()
        {
            return new EntCustomerServiceImpl();
        }
    }
}
