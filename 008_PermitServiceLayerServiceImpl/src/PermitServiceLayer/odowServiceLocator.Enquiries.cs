/*
 * Creates the permit route service; each call builds a new, unshared instance.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static McsPermitRouteService getMcsPermitRouteService()
        {
            return new McsPermitRouteServiceImpl();
        }
    }
}
