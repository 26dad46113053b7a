namespace GenUtil.Util.OO
{
    public static partial class ODOWConstants
    {
        /// <summary>
        /// Values of coo.MCS_PERMIT_ODOW_SUP.SUP_TYPE_IND.
        /// </summary>
        public static partial class PermitSupplementType
        {
            public const string NEW_PERMIT = "NPT";
            public const string NEW_REQUEST = "NRQ";
        }

        public static partial class SupplementStatusCode
        {
            /// <summary>
            /// Being entered.
            /// </summary>
            public const string OPEN = "O";
            /// <summary>
            /// Billed, not yet paid.
            /// </summary>
            public const string INVOICED = "I";
        }
    }
}
