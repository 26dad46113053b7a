/*
 * Gathers string codes into nested static classes of the partial Constants class, so callers
 * compare against named constants instead of literals; each is a const, so its value is copied
 * into calling assemblies at compile time and a change here needs those rebuilt.
 */
namespace GenUtil.Util
{
    public partial class Constants
    {
        /// <summary>The OD permit fee types (coo.CD_PERMIT_FEE_TYPE.FEE_TYPE).</summary>
        public static class OdowFeeType
        {
            /// <summary>
            /// Each fee type code is spelled the same as its constant's name.
            /// </summary>
            public const string NFP = "NFP";
            public const string NPF = "NPF";
            public const string AMF = "AMF";
            public const string RLF = "RLF";
            public const string RNF = "RNF";
            public const string RFP = "RFP";
            public const string RPF = "RPF";
            public const string HPT = "HPT";
            public const string VCF = "VCF";
            public const string RFF = "RFF";
            public const string AFF = "AFF";
            public const string AFE = "AFE";
            public const string TXF = "TXF";
            public const string CPT = "CPT";
        }

        /// <summary>Office types (dbo.CD_LOCATION.OFF_TYPE): O an OD permit office.</summary>
        public static class ODOffType
        {
            public const string O = "O";
        }

        public static class PayTransFunctions
        {
            public const string RWC = "RWC";
        }

        /// <summary>The activities a supervisor's override allows (the overridden errors' field names).</summary>
        public static class OVERRIDE_USER_ACTICITY
        {
            /// <summary>
            /// The value has spaces where the constant's name has underscores, so text built from
            /// the name will not match it.
            /// </summary>
            public const string OVERRIDE_END_DATE = "OVERRIDE END DATE";
        }
    }
}
