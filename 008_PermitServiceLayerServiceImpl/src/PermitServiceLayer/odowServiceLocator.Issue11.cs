using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static PermitService getPermitService()
        {
            return new PermitServiceImpl();
        }

        public static ODSupplementService getODSupplementService()
        {
            return new ODSupplementServiceImpl();
        }

        public static ODWorkQueueService getODWorkQueueService()
        {
            return new ODWorkQueueServiceImpl();
        }

        public static SpecialConditionService GetSpecialConditionService()
        {
            return new SpecialConditionServiceImpl();
        }

        public static McsDocumentService getMcsDocumentService()
        {
            return new McsDocumentServiceImpl();
        }
    }
}
