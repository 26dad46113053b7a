/*
 * String codes shared by the business rules, grouped by use into nested static classes. Except
 * "Addressess", each IConstants.Addressess… value repeats its name, and so do all other constants
 * outside IConstants. Values are plain strings compared as text.
 */
namespace Utility.Standard.Util
{
    /// <summary>Codes and names of the business rules (self-registration, comments, interfaces).</summary>
    public static class BusinessConstants
    {
        /// <summary>
        /// Mixes form field paths, short codes and digit strings; a value here may be used as a
        /// model-state key or as stored data.
        /// </summary>
        public static class IConstants
        {
            public const string Addressess = "Addressess";
            /// <summary>
            /// These follow MVC's binding names for the first element of the Addressess list. In
            /// CoreUtil.setModelErrors, an error whose FieldName is one of these lands on that
            /// address field.
            /// </summary>
            public const string AddressessAddrLine1 = "Addressess[0].AddrLine1";
            public const string AddressessAddrLine2 = "Addressess[0].AddrLine2";
            public const string AddressessCity = "Addressess[0].City";
            public const string AddressessCounty = "Addressess[0].County";
            public const string AddressessJur = "Addressess[0].Jur";
            public const string AddressessZip = "Addressess[0].Zip";
            public const string CLIENT = "CLIENT";
            public const string CVIEW = "CVIEW";
            public const string D = "D";
            public const string ID = "ID";
            public const string M = "M";
            public const string N = "N";
            public const string P = "P";
            public const string Y = "Y";
            public const string OTRDOC = "OTRDOC";
            public const string RECAPTCHA = "RECAPTCHA";
            public const string RequestID = "RequestID";
            public const string SELFREG = "SELFREG";
            public const string SearchOptions = "SearchOptions";
            public const string TIN = "TIN";
            public const string USDOT = "USDOT";
            /// <summary>
            /// The leading underscore is needed because an identifier cannot start with a digit;
            /// the values are the digits alone.
            /// </summary>
            public const string _0 = "0";
            public const string _1 = "1";
            public const string _2 = "2";
            public const string _3 = "3";
            public const string _000000000 = "000000000";
        }

        /// <summary>
        /// Operation names, kept separate from IConstants even where a value repeats (RECAPTCHA).
        /// </summary>
        public static class IOperationNames
        {
            public const string GetSingleUSDOTSearchData = "GetSingleUSDOTSearchData";
            public const string RECAPTCHA = "RECAPTCHA";
        }

        /// <summary>
        /// Table codes.
        /// </summary>
        public static class TableConstants
        {
            public const string SELFREGDOC = "SELFREGDOC";
            public const string LANGPREF = "LANGPREF";
            public const string CELLPRVDR = "CELLPRVDR";
        }

        public static class CModuleCode
        {
            public const string ENT = "ENT";
        }

        /// <summary>
        /// Comment type codes.
        /// </summary>
        public static class CommentTypeCode
        {
            public const string SLFREJ = "SLFREJ";
        }
    }
}
