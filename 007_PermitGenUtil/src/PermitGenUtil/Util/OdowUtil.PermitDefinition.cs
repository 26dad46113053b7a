using System;
using System.Globalization;
using System.Resources;
using Utility.Standard.Util;

namespace PermitGenUtil.Util
{
    public static partial class OdowUtil
    {
        private static readonly ResourceManager resources =
            new ResourceManager("PermitGenUtil.Resources.OdowResources", typeof(OdowUtil).Assembly);
        private static readonly string[] DateFormats = { "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd" };
        private static readonly DateTime SmallDateMin = new DateTime(1900, 1, 1);
        private static readonly DateTime SmallDateMax = new DateTime(2079, 6, 6);

        /// <summary>The names of the labels getResource gives.</summary>
        public static class ResourceKeys
        {
            public const string ODOW_BR_CONDITION = "ODOW_BR_CONDITION";
            public const string ODOW_BR_EDITRULE = "ODOW_BR_EDITRULE";
            public const string ODOW_BR_EDITSTATUS = "ODOW_BR_EDITSTATUS";
            public const string ODOW_BR_EDITTYPE = "ODOW_BR_EDITTYPE";
            public const string ODOW_BR_FEETEXT = "ODOW_BR_FEETEXT";
            public const string ODOW_BR_MESSAGEE = "ODOW_BR_MESSAGEE";
            public const string ODOW_BR_MESSAGEF = "ODOW_BR_MESSAGEF";
            public const string ODOW_BR_PERMITRULE = "ODOW_BR_PERMITRULE";
            public const string ODOW_PDA_CONDITION = "ODOW_PDA_CONDITION";
            public const string ODOW_PDA_EDIT = "ODOW_PDA_EDIT";
            /// <summary>The annual load category that needs no load chart row (its label).</summary>
            public const string LOAD_CATEGORY_CODE_MISCELLANEOUS = "LOAD_CATEGORY_CODE_MISCELLANEOUS";
        }

        /// <summary>The label in the user's language (the current UI culture).</summary>
        public static string getResource(string key)
        {
            return resources.GetString(key, CultureInfo.CurrentUICulture);
        }

        /// <summary>The number of the text; null when it is not one.</summary>
        public static decimal? ConvertToDecimal(string value)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : (decimal?)null;
        }

        /// <summary>An error when the date (as StringUtil.DateTimeToString writes it, or yyyy-MM-dd) lies outside the range a small date holds.</summary>
        public static AppErrors ValidateSmallDate(string date, string fieldName)
        {
            AppErrors appErrors = new AppErrors();
            DateTime value;
            if (DateTime.TryParseExact(date, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) && (value < SmallDateMin || value > SmallDateMax))
            {
                appErrors.addAppError(new AppError(string.Format(getResource("SMALLDATE"), fieldName)));
            }
            return appErrors;
        }
    }
}
