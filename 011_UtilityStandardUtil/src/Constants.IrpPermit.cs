using System;
using System.Globalization;
using System.Linq;

namespace Utility.Standard.Util
{
    /// <summary>The settings, codes and helpers the IRP permit and bond pages read.</summary>
    public static partial class Constants
    {
        /// <summary>Separates the parts of an encrypted page link, e.g. "PermitView~can#yr#sup#permitNo#type", or of a value carried between pages.</summary>
        public const char CmndStrSep = '~';

        public static partial class UtilSettings
        {
            public static string BaseJuris => Setting("UtilSettings:BaseJuris");

            /// <summary>The default bond amounts per licence type (CNG/LPG, IFTA, IRP) that the bond page offers.</summary>
            public static string FuelTaxBondAmount => Setting("UtilSettings:FuelTaxBondAmount");
            public static string IftaBondAmount => Setting("UtilSettings:IftaBondAmount");
            public static string IRPBondAmount => Setting("UtilSettings:IRPBondAmount");
        }

        public static partial class AppUtil
        {
            /// <summary>Reads a value of the current request's query string; the host sets it at start.</summary>
            public static Func<string, string> QueryString { get; set; }

            /// <summary>A value of the current request's query string, or null.</summary>
            public static string getQueryStringValue(string key)
            {
                string value = QueryString?.Invoke(key);
                return string.IsNullOrEmpty(value) ? null : value;
            }

            /// <summary>The zip code as stored: letters and digits only, upper case ("k1a 0b1" gives "K1A0B1", "12345-6789" gives "123456789").</summary>
            public static string convertZipCodeForDatabase(string zip)
            {
                return zip == null ? null : new string(zip.Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            }

            /// <summary>The zip code as shown: "A1A 1A1" for a Canadian postal code, "12345-6789" for a 9-digit US zip, else as stored.</summary>
            public static string convertZipCode(string zip, string jur)
            {
                string stored = convertZipCodeForDatabase(zip);
                if (stored == null)
                    return null;
                if (stored.Length == 6 && char.IsLetter(stored[0]))
                    return stored.Substring(0, 3) + " " + stored.Substring(3);
                if (stored.Length == 9 && stored.All(char.IsDigit))
                    return stored.Substring(0, 5) + "-" + stored.Substring(5);
                return stored;
            }

            /// <summary>The warnings and information entries that are not overridable errors, or null when there are none.</summary>
            public static AppErrors extractMessagesNonOverridable(AppErrors errors)
            {
                return extract(errors, e => !e.IsError && !e.IsOverridable);
            }
        }
    }
}
