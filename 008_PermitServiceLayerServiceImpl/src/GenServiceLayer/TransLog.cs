namespace GenServiceLayer.Util
{
    /// <summary>
    /// The transaction log's processes. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial class TransLog
    {
        /// <summary>
        /// A payment through the Enterprise cart (micro payment), and its back-out.
        /// </summary>
        public const string MICRO_PAYMENT_PROCESS = "MICROPAY";
    }
}
