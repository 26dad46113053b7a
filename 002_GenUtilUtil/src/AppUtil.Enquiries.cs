using System.Text.RegularExpressions;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>
        /// The postal code as shown: a Canadian one (country "None": by the jurisdiction) as "K1A 0B1",
        /// a 9-digit US zip as "12345-6789"; any other unchanged.
        /// </summary>
        public static string convertZipCode(string zip, string jur, string country)
        {
            string code = (zip ?? "").Trim();
            string countryCode = country == "None" ? getCountryCode(jur) : country;
            if (countryCode == "CA" && code.Length == 6)
            {
                return code.Substring(0, 3) + " " + code.Substring(3);
            }
            return countryCode == "US" && code.Length == 9 ? code.Substring(0, 5) + "-" + code.Substring(5) : code;
        }

        // ValidateDecimal is in AppUtil.Billing.cs.
    }
}
