using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Utility.Standard.Util
{
    /// <summary>The settings and helpers of the bank deposit pages (appsettings.json).</summary>
    public static partial class Constants
    {
        /// <summary>The pay types whose payments are listed one by one with the deposit (cheques, certified funds, EFT).</summary>
        public static readonly List<string> ChequeCheckDetails = new List<string> { "UICHQ", "UICEF", "CICHQ", "CICEF", "UIEFT", "CIEFT" };

        /// <summary>Cash is taken at the locations (else no end float is kept).</summary>
        public static bool isCashAllowed => Setting("Constants:isCashAllowed") != "N";

        public const string DateFormat = StringUtil.DateFormat;

        /// <summary>The address the app's pages are under.</summary>
        public static string GiveRootAppPath()
        {
            return (UtilSettings.AppUrl ?? string.Empty).TrimEnd('/');
        }

        /// <summary>The script that opens the address in a new window.</summary>
        public static string GiveJavascriptStringForPopup(string url)
        {
            return "window.open('" + url.Replace("'", "%27") + "', '_blank');";
        }

        public static class EmailTemplateTxt
        {
            public const string Template = "Please find the report attached.";
        }

        public static partial class ErrorMessages
        {
            public const string GEN1261 = "GEN1261";
            public const string GEN1262 = "GEN1262";
            public const string GEN1287 = "GEN1287";
        }

        public static partial class UtilSettings
        {
            /// <summary>The roles (comma-separated) that may deposit a business day again.</summary>
            public static string MultipleDepositAllow => Setting("UtilSettings:MultipleDepositAllow") ?? string.Empty;
        }

        public static partial class AppUtil
        {
            /// <summary>An error (GEN1352) when the fax number is not of 10 digits.</summary>
            public static AppErrors ValidateFaxNbr(string label, string faxNo)
            {
                AppErrors errors = new AppErrors();
                if ((faxNo ?? string.Empty).Length != 10 || !faxNo.All(char.IsDigit))
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN1352", label));
                return errors;
            }

            /// <summary>An error when the value is not a number of at most precision digits, scale of them decimals (GEN1352), or is below min (GEN05).</summary>
            public static AppErrors ValidateDecimal(string value, string label, int precision, int scale, string language, decimal min)
            {
                AppErrors errors = new AppErrors();
                decimal amount;
                decimal max = (decimal)System.Math.Pow(10, precision - scale) - 1m / (decimal)System.Math.Pow(10, scale);
                if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) || decimal.Round(amount, scale) != amount || amount > max)
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN1352", label));
                else if (amount < min)
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN05", label, min.ToString("0.00", CultureInfo.InvariantCulture), max.ToString("0.00", CultureInfo.InvariantCulture)));
                return errors;
            }
        }
    }

    public static partial class StringUtil
    {
        public static string getCommaSeparatedStringFromArray<T>(params T[] values)
        {
            return string.Join(",", values);
        }
    }
}
