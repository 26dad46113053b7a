namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IIRPPostPaymentQueryService
    {
        /// <summary>The denial amount the invoice clears (0 when none) and, in denialRin, the registrant it was raised against.</summary>
        decimal getDenialInfoFromIRP(int invoiceNo, ref int denialRin);
    }
}
