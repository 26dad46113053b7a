/*
 * Hands out the Enterprise invoice service, creating a new instance on each call.
 */
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static EntInvoiceService getEntInvoiceService()
        {
            return new EntInvoiceServiceImpl();
        }
    }
}
