namespace GenServiceLayer.Util
{
    public partial class TransLog
    {
        /// <summary>Billing wrote an invoice (the notification type of insertBilling).</summary>
        public const string INVOICE_PROGRAM_IND = "INVOICE";
        /// <summary>An invoice paid in a cart (micro payment).</summary>
        public const string MICRO_PAYMENT_PROCESS = "MICRO_PAYMENT";
    }
}
