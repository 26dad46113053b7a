using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class WebProcessingServiceImpl : WebProcessingService
    {
        public bool checkWebInformation(string statusInd, string officeId)
        {
            return odowDaoFactory.getWebProcessingDao().checkWebInformation(statusInd, officeId);
        }
    }
}
