namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>IFTA licences (also a service of the report builder, EntGenerateReport).</summary>
    public interface IIFTAQueryServices
    {
        /// <summary>What the IFTA invoice was for, or empty.</summary>
        string ProgAreaFromInvoiceNo(int invoiceNo);
    }
}
