/*
 * Creates the document service; each call builds a new, unshared instance.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static McsDocumentService getMcsDocumentService()
        {
            return new McsDocumentServiceImpl();
        }
    }
}
