namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>IFTA licences.</summary>
    public interface IIFTAQueryServices
    {
        /// <summary>What the IFTA invoice was for, or empty.</summary>
        string ProgAreaFromInvoiceNo(int invoiceNo);
    }
}
