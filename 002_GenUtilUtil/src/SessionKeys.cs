namespace GenUtil.Util
{
    /// <summary>Keys of values kept in the HTTP session between pages.</summary>
    public static class SessionKeys
    {
        /// <summary>The electronic delivery details (fax number or e-mail addresses) of the application being paid.</summary>
        public const string DELIVERY_DETAILS = "DELIVERY_DETAILS";
    }
}
