namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Oversize/overweight permits once paid (also a service of the report builder, EntGenerateReport).</summary>
    public interface IOOPostPaymentQueryService
    {
        /// <summary>The permit type of the invoice's permit supplement, or empty.</summary>
        string getprogAreabyInvId(int invoiceNo);
    }
}
