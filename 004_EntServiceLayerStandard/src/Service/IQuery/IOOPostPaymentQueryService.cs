namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Oversize/overweight permits once paid.</summary>
    public interface IOOPostPaymentQueryService
    {
        /// <summary>The permit type of the invoice's permit supplement, or empty.</summary>
        string getprogAreabyInvId(int invoiceNo);
    }
}
