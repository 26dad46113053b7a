namespace PermitDataLayer.Dao
{
    public partial interface CdPermitTypesDao
    {
        /// <summary>The name of the permit code's latest version; null when there is none.</summary>
        string getcdPermitType(string permitCd);
    }
}
