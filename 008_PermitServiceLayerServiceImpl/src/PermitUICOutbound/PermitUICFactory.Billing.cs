/*
 * Creates the Enterprise-side payment and route services; each call builds a new, unshared
 * instance.
 */
using PermitUICOutbound.Service.Impl;

namespace PermitUICOutbound.Service
{
    public partial class PermitUICFactory
    {
        public static ENTPaymentService getENTPaymentService()
        {
            return new ENTPaymentServiceImpl();
        }

        public static RouteService getRouteService()
        {
            return new RouteServiceImpl();
        }
    }
}
