namespace GenUtil.Util
{
    /// <summary>Keys of the payment hand-over values kept in the HTTP session.</summary>
    public static class RequestKeys
    {
        public const string PRE_PAYMENT_OUTPUT = "PRE_PAYMENT_OUTPUT";
        public const string PAYMENT_COLLECTION_OUTPUT = "PAYMENT_COLLECTION_OUTPUT";
    }
}
