/*
 * Creates the permit type, permit definition, web-processing and invoice services, each new per
 * call. PermitServiceUtil goes through these getters on every lookup, so it caches no service
 * between lookups.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static CdPermitTypesService getCdPermitTypesService()
        {
            return new CdPermitTypesServiceImpl();
        }

        public static CdPermitDefinitionService getCdPermitDefinitionService()
        {
            return new CdPermitDefinitionServiceImpl();
        }

        public static WebProcessingService getWebProcessingService()
        {
            return new WebProcessingServiceImpl();
        }

        public static EntInvoiceService getEntInvoiceService()
        {
            return new EntInvoiceServiceImpl();
        }
    }
}
