namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>A service of the report builder (EntGenerateReport); no member is used yet.</summary>
    public interface IMcsEventLogQueryService
    {
    }
}
