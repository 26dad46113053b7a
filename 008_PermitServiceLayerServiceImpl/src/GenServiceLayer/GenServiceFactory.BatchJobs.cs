/*
 * Hands out the correspondence service, building a new instance on every call.
 */
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static CorrespondenceService getCorrespondenceService()
        {
            return new CorrespondenceServiceImpl();
        }
    }
}
