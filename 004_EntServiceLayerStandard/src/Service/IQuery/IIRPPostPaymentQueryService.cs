namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>IRP supplements once paid.</summary>
    public interface IIRPPostPaymentQueryService
    {
        /// <summary>The type of the invoice's supplement as "English#French", or empty.</summary>
        string getprogAreabyInvId(int invoiceNo);
    }
}
