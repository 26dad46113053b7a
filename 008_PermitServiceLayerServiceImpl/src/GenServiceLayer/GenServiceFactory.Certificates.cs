/*
 * Hands out the document service, creating a new instance on each call.
 */
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static DocumentService getDocumentService()
        {
            return new DocumentServiceImpl();
        }
    }
}
