/*
 * Creates the work queue, CDS and CVIEW services. Each call builds a new instance, so callers
 * share no state through these getters.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static ODWorkQueueService getODWorkQueueService()
        {
            return new ODWorkQueueServiceImpl();
        }

        public static CdsService getCdsService()
        {
            return new CdsServiceImpl();
        }

        public static CviewService getCviewService()
        {
            return new CviewServiceImpl();
        }
    }
}
