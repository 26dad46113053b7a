/*
 * Creates the application status query, UIC master and permit service provider services. Every
 * getter builds a new instance per call, so nothing is cached or shared between callers.
 */
using GenServiceLayer.service;
using GenServiceLayer.service.Impl;
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static ApplicationStatusQueryService getApplicationStatusQueryService()
        {
            return new ApplicationStatusQueryServiceImpl();
        }

        public static UicMasterService getUicMasterService()
        {
            return new UicMasterServiceImpl();
        }

        public static McsPermitSrvcProviderService getMcsPermitSrvcProviderService()
        {
            return new McsPermitSrvcProviderServiceImpl();
        }
    }
}
