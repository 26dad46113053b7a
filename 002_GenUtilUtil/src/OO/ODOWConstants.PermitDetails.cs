namespace GenUtil.Util.OO
{
    /// <summary>
    /// The constants of the permit details page (the wizard's general step).
    /// </summary>
    public static partial class ODOWConstants
    {
        /// <summary>Annual permit codes whose farm-plate box is locked.</summary>
        public static readonly string[] ANNUAL_TYPES_DISABLE_FARM_PLATE = { "AN22" };

        /// <summary>Single-trip permit codes the carrier issues himself.</summary>
        public static readonly string[] SELF_ISSUING_SINGLE_TRIP_PERMITS = { SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS, SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED };

        /// <summary>The codes of code table GENPMTNM listed last ("other" names).</summary>
        public static readonly string[] OTHER_GEN_SVC_PERMIT_NAME = { "OTH" };

        /// <summary>The months back over which the number of permits bought is compared.</summary>
        public const int No_Of_Month_Back = -12;

        /// <summary>
        /// Transactions on a permit (code table PMTTRNS); a permit's supplement type (SUP_TYPE_IND).
        /// </summary>
        public static partial class PermitSupplementType
        {
            public const string NEW_PERMIT = "NPT";
            public const string NEW_REQUEST = "NRQ";
            public const string AMEND_PERMIT = "CPR";
            public const string RENEW_PERMIT = "RWC";
            public const string REPLACEMENT = "RPT";
            public const string HOLD_PERMIT = "HPT";
        }

        public static partial class SupplementStatusCode
        {
            /// <summary>The supplement is being entered.</summary>
            public const string OPEN = "O";
        }

        public static partial class AddressType
        {
            public const string PHYSICAL = "P";
        }

        public static partial class PermitCodes
        {
            public const string ANNUAL = "AN20";
            public const string ENHANCED = "AN21";
            public const string SINGLE_TRIP = "SN20";
            public const string PROJECT = "PJ20";
            public const string ENHANCED_PROJECT = "PJ21";
        }

        public static partial class AnnualSubtypes
        {
            public const string FARM = "AN23";
        }

        public static partial class SingleTripSubtypes
        {
            public const string SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS = "SN21";
            public const string SINGLE_TRIP_GENERAL_LOADS_ENHANCED = "SN22";
        }
    }
}
