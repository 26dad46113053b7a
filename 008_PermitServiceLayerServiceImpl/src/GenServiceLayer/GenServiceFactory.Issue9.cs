using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static CodeTableService getCodeTableService()
        {
            return new CodeTableServiceImpl();
        }

        public static EntInvoiceService getEntInvoiceService()
        {
            return new EntInvoiceServiceImpl();
        }
    }
}
