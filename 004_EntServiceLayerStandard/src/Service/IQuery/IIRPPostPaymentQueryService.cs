namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>IRP supplements once paid.</summary>
    public interface IIRPPostPaymentQueryService
    {
        /// <summary>The type of the invoice's supplement as "English#French", or empty.</summary>
        string getprogAreabyInvId(int invoiceNo);

        /// <summary>The denial amount the invoice clears (0 when none) and, in denialRin, the registrant it was raised against.</summary>
        decimal getDenialInfoFromIRP(int invoiceNo, ref int denialRin);
    }
}
