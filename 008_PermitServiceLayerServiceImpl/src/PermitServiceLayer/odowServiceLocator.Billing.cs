/*
 * Creates the fee type, definition document, tag, billing and supplement fee services. Each getter
 * builds a new instance per call, so two calls never return the same object and nothing is kept
 * between them.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static CdPermitFeeTypeService getCdPermitFeeTypeService()
        {
            return new CdPermitFeeTypeServiceImpl();
        }

        public static McsPermitDefDocService getMcsPermitDefDocService()
        {
            return new McsPermitDefDocServiceImpl();
        }

        public static McsPermitTagService getMcsPermitTagService()
        {
            return new McsPermitTagServiceImpl();
        }

        public static ODBillingService getODBillingService()
        {
            return new ODBillingServiceImpl();
        }

        public static ODSupplementFeeService getODSupplementFeeService()
        {
            return new ODSupplementFeeServiceImpl();
        }
    }
}
