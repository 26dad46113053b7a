/*
 * Hands out the code table, jurisdiction, location and comment services, each as a new instance
 * per call; their implementations keep no fields, so a new instance costs callers no shared state.
 */
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static CodeTableService getCodeTableService()
        {
            return new CodeTableServiceImpl();
        }

        public static JurisdictionService getJurisdictionService()
        {
            return new JurisdictionServiceImpl();
        }

        public static CdLocationService getCdLocationService()
        {
            return new CdLocationServiceImpl();
        }

        public static CommentService getCommentService()
        {
            return new CommentServiceImpl();
        }
    }
}
