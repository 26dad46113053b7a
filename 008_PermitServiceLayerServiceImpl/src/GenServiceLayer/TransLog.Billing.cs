namespace GenServiceLayer.Util
{
    public partial class TransLog
    {
        /// <summary>Billing wrote an invoice (the notification type of insertBilling).</summary>
        public const string INVOICE_PROGRAM_IND = "INVOICE";
    }
}
