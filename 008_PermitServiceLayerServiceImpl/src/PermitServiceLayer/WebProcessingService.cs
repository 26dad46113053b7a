namespace PermitServiceLayer.Service
{
    public interface WebProcessingService
    {
        /// <summary>
        /// True when applications submitted on the web wait in the status at the office.
        /// </summary>
        bool checkWebInformation(string statusInd, string officeId);
    }
}
