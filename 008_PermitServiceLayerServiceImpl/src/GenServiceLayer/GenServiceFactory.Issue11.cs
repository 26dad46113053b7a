using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static CodeTableService getCodeTableService()
        {
            return new CodeTableServiceImpl();
        }

        public static CdLocationService getCdLocationService()
        {
            return new CdLocationServiceImpl();
        }

        public static CorrespondenceService getCorrespondenceService()
        {
            return new CorrespondenceServiceImpl();
        }

        public static DocumentService getDocumentService()
        {
            return new DocumentServiceImpl();
        }
    }
}
