namespace GenServiceLayer.service
{
    public partial interface JurisdictionService
    {
        /// <summary>The name of the jurisdiction code (e.g. "ON" Ontario); null for an unknown code.</summary>
        string getJurName(string juriCode);
    }
}
