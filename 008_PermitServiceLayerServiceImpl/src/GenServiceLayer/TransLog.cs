namespace GenServiceLayer.Util
{
    /// <summary>
    /// The programs (processes) a service transaction is logged under; BLANK when none is named.
    /// Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial class TransLog
    {
        public const string BLANK = "";

        /// <summary>
        /// A payment through the Enterprise cart (micro payment), and its back-out.
        /// </summary>
        public const string MICRO_PAYMENT_PROCESS = "MICROPAY";
    }
}
