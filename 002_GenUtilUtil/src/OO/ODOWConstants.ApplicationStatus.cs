namespace GenUtil.Util.OO
{
    /// <summary>
    /// Constants of the oversize/overweight (ODOW) permits. Partial, as are its nested classes: each
    /// job adds its members in a file of its own.
    /// </summary>
    public static partial class ODOWConstants
    {
        /// <summary>
        /// Values of coo.MCS_PERMIT_ODOW_SUP.SUP_STAT_IND.
        /// </summary>
        public static partial class SupplementStatusCode
        {
            /// <summary>
            /// The supplement is finished (the permit was issued or the change applied).
            /// </summary>
            public const string CLOSED = "C";
        }
    }
}
