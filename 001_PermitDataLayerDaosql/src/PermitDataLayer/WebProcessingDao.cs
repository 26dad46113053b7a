namespace PermitDataLayer.Dao
{
    public interface WebProcessingDao
    {
        /// <summary>
        /// True when applications submitted on the web wait in the status at the office
        /// (coo.MCS_PERMIT_WEB_PROCESS).
        /// </summary>
        bool checkWebInformation(string statusInd, string officeId);
    }
}
