namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Fuel tax licences.</summary>
    public interface IFTAXQueryService
    {
        /// <summary>What the fuel tax invoice was for, or empty.</summary>
        string ProgAreaFromInvoiceNo(int invoiceNo);
    }
}
