using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public class GenServiceFactory
    {
        public static ExceptionLogsService getExceptionLogsService()
        {
            return new ExceptionLogsServiceImpl();
        }
    }
}
