namespace EntDataLayer.Standard.Dao
{
    /// <summary>Data access for the report builder (EntGenerateReport); no member is used yet.</summary>
    public class CdPayTypeDao
    {
    }
}
