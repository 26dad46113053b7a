using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static ODSupplementService getODSupplementService()
        {
            return new ODSupplementServiceImpl();
        }

        public static PermitService getPermitService()
        {
            return new PermitServiceImpl();
        }

        public static PaymentService getPaymentService()
        {
            return new PaymentServiceImpl();
        }

        public static PermitTransLogService getTransLogService()
        {
            return new PermitTransLogServiceImpl();
        }
    }
}
