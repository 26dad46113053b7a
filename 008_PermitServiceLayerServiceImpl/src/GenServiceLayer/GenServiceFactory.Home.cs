/*
 * Hands out the user and web notification services, building a new instance on every call; neither
 * implementation holds any fields.
 */
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static MvUserService getMvUserService()
        {
            return new MvUserServiceImpl();
        }

        public static McsWebNotificationService getMcsWebNotificationService()
        {
            return new McsWebNotificationServiceImpl();
        }
    }
}
