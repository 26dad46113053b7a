namespace GenServiceLayer.service
{
    public partial interface CdLocationService
    {
        /// <summary>The office as "id - name"; empty for an unknown id.</summary>
        string getCdLocationDescNewWithhif(string locId);
    }
}
