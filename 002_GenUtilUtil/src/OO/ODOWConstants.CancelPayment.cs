namespace GenUtil.Util.OO
{
    public static partial class ODOWConstants
    {
        /// <summary>
        /// Values of coo.MCS_PERMIT_ODOW_SUP.SUP_STAT_IND (OPEN with the permit details page's).
        /// </summary>
        public static partial class SupplementStatusCode
        {
            /// <summary>
            /// Billed, not yet paid.
            /// </summary>
            public const string INVOICED = "I";
        }
    }
}
