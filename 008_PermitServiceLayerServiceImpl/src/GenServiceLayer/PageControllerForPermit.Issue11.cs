using GenServiceLayer.service;

namespace GenServiceLayer.Util
{
    public partial class PageControllerForPermit
    {
        public static CodeTableService getCodeTableService()
        {
            return GenServiceFactory.getCodeTableService();
        }

        public static CorrespondenceService getCorrespondenceService()
        {
            return GenServiceFactory.getCorrespondenceService();
        }
    }
}
