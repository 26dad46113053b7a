/*
 * Reads the customer screens' settings through Setting on every property access, since each is an
 * expression-bodied getter, so nothing is cached here. Flags under the "Constants:" section go
 * through Switch, while the UtilSettings and IrpSettings values return the raw text, some with a
 * fallback. Fixed codes for messages, code tables, address types and statuses sit beside them as
 * constants, along with a status-text dictionary. The AppUtil helpers check MM/dd/yyyy dates into
 * an AppErrors list, shape ten-character phone numbers, cut user ids to eight characters and map a
 * jurisdiction code to CA or US.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    // The settings, names and helpers of the customer screens.
    public static partial class Constants
    {
        /// <summary>Feature switches and lists from the "Constants" section of the settings.</summary>
        private static bool Switch(string key) { return StringUtil.equalsIgnoreCase(Setting("Constants:" + key), "Y"); }

        /// <summary>
        /// Each flag calls Switch anew, so it is true only when its "Constants:" setting matches
        /// "Y" through StringUtil.equalsIgnoreCase; any other value reads as false.
        /// </summary>
        public static bool IsIRPAppPresent => Switch("IsIRPAppPresent");
        public static bool IsIFTAAppPresent => Switch("IsIFTAAppPresent");
        public static bool IsPermitAppPresent => Switch("IsPermitAppPresent");
        public static bool IsFuelTaxAppPresent => Switch("IsFuelTaxAppPresent");
        public static bool IsLicenseAppPresent => Switch("IsLicenseAppPresent");
        public static bool IsAllowDuplicate_USDOT_TIN => Switch("IsAllowDuplicate_USDOT_TIN");
        public static bool ShowCustomerDocumentsOnAccount => Switch("ShowCustomerDocumentsOnAccount");
        public static bool isCustomerNoEnable => Switch("isCustomerNoEnable");
        /// <summary>The physical-address jurisdictions a carrier may have (comma-separated setting).</summary>
        public static string[] AllowedPhyscialJur => (Setting("Constants:AllowedPhyscialJur") ?? string.Empty).Split(',');

        public const string BaseJuris_ON = "ON";
        public const string PROXY = "PROXY";
        public const string YesInd = "Y";

        /// <summary>The texts of the account status codes.</summary>
        public static readonly Dictionary<string, string> AccStatusDescription = new Dictionary<string, string>
        {
            { "A", "ACTIVE" }, { "I", "INACTIVE" }, { "S", "SUSPENDED" }, { "R", "REVOKED" }, { "C", "CLOSED" }, { "P", "PENDING" },
        };

        public static class ApplicationMessages
        {
            public const string ENTCLT270 = "ENTCLT270";
            public const string ENTCLT284 = "ENTCLT284";
        }

        public static class ClientType
        {
            public const string ServiceProvider = "S";
        }

        public static class CodeTableCodes
        {
            public const string DOCSTAT = "DOCSTAT";
            public const string ENTCLSTS = "ENTCLSTS";
        }

        public static class DisplayMessages
        {
            public const string ERR568 = "ERR568";
        }

        public static class EntAddressTypes
        {
            public const string Physical = "P";
            public const string Mailing = "M";
            public const string Shipping = "S";
        }

        public static class Entity
        {
            public const string CLIENT_CREATE = "CLIENT_CREATE";
        }

        public static class FleetStatusCodes
        {
            public const string ACTIVE = "A";
        }

        /// <summary>How a registrant lookup reports "not found": as an error or as a message.</summary>
        public enum MessageType
        {
            Error,
            MSG,
        }

        public static class OperationName
        {
            public const string GetRegistrantInfo = "GetRegistrantInfo";
            public const string GetSingleUSDOTSearchData = "GetSingleUSDOTSearchData";
        }

        public static partial class UtilSettings
        {
            /// <summary>
            /// This entry, like IsAPServiceAvailable, IsCVIEWPrismAvailable,
            /// IsUpdateDocumentByWebService and TestingFlag, returns whatever Setting gives, so
            /// callers handle a missing value themselves.
            /// </summary>
            public static string CLIENT_SIDE_MAX_RECORDS => Setting("UtilSettings:CLIENT_SIDE_MAX_RECORDS");
            /// <summary>
            /// FinanceRolesToChangeNSF and ROUser fall back to an empty string and NsfCheckEntry to
            /// "0", so these three never return null.
            /// </summary>
            public static string FinanceRolesToChangeNSF => Setting("UtilSettings:FinanceRolesToChangeNSF") ?? string.Empty;
            public static string ROUser => Setting("UtilSettings:ROUser") ?? string.Empty;
            public static string IsAPServiceAvailable => Setting("UtilSettings:IsAPServiceAvailable");
            public static string IsCVIEWPrismAvailable => Setting("UtilSettings:IsCVIEWPrismAvailable");
            public static string IsUpdateDocumentByWebService => Setting("UtilSettings:IsUpdateDocumentByWebService");
            public static string NsfCheckEntry => Setting("UtilSettings:NsfCheckEntry") ?? "0";
            public static string TestingFlag => Setting("UtilSettings:TestingFlag");
            public const short ZeroInShort = 0;

        }

        public static partial class IrpSettings
        {
            public static string PCLookUp => Setting("IrpSettings:PCLookUp");
        }

        public static partial class AppUtil
        {
            /// <summary>An error when the text is not a date (MM/dd/yyyy).</summary>
            public static AppErrors ValidateDate(string label, string date)
            {
                // The label goes into the GEN1352 message; a valid date leaves the returned
                // AppErrors empty, so callers test it for entries, not for null.
                AppErrors errors = new AppErrors();
                if (!ValidateDate(date))
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN1352", new[] { label }));
                return errors;
            }

            /// <summary>
            /// TryParseExact with the invariant culture needs a two-digit month and day and a
            /// four-digit year separated by slashes, so a one-digit month, a day past the month's
            /// end, surrounding spaces or null all give false.
            /// </summary>
            public static bool ValidateDate(string date)
            {
                System.DateTime result;
                return System.DateTime.TryParseExact(date, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
            }

            /// <summary>Ten digits become 123-456-7890; other texts are kept.</summary>
            public static string convertPhoneNo(string phone)
            {
                // Hyphens are removed and outer spaces trimmed, but inner spaces stay and
                // characters are not checked to be digits: "5551234567" becomes "555-123-4567",
                // "555 123 4567" has twelve characters and comes back unchanged, and null returns
                // null.
                string digits = (phone ?? string.Empty).Replace("-", "").Trim();
                return digits.Length == 10 ? digits.Substring(0, 3) + "-" + digits.Substring(3, 3) + "-" + digits.Substring(6) : phone;
            }

            /// <summary>At most the first 8 characters of a user id.</summary>
            public static string TruncatedUserId(string userId)
            {
                // A null or short id comes back as it is; "ABCDEFGHIJ" gives "ABCDEFGH".
                return userId != null && userId.Length > 8 ? userId.Substring(0, 8) : userId;
            }

            private static readonly string[] CanadianJurisdictions = { "AB", "BC", "MB", "NB", "NL", "NS", "NT", "NU", "ON", "PE", "QC", "SK", "YT" };

            /// <summary>CA for a Canadian province or territory, US for any other jurisdiction, "" for none.</summary>
            public static string getCountryCode(string jur)
            {
                if (StringUtil.isBlank(jur))
                    return string.Empty;
                // The code is trimmed and upper-cased before the lookup, so " on " gives CA; every
                // other code, including one that is no real jurisdiction, gives US.
                return CanadianJurisdictions.Contains(jur.Trim().ToUpperInvariant()) ? "CA" : "US";
            }
        }
    }
}
