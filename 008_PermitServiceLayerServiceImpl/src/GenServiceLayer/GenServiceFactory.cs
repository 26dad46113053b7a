/*
 * Hands out the exception log service, creating a new instance on each call.
 */
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static ExceptionLogsService getExceptionLogsService()
        {
            return new ExceptionLogsServiceImpl();
        }
    }
}
