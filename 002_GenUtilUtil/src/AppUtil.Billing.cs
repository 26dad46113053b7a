using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>The keys of the texts getResource gives.</summary>
        public static class ResourceKeys
        {
            public const string DELIVERY_TYPE_MANUAL_MAILING = "DELIVERY_TYPE_MANUAL_MAILING";
        }

        private static readonly ResourceManager texts =
            new ResourceManager("GenUtil.Resources.ApplicationMessages", typeof(AppUtil).Assembly);

        /// <summary>The text of the key (ResourceKeys) in the culture's language.</summary>
        public static string getResource(string key, CultureInfo culture)
        {
            return texts.GetString(key, culture);
        }

        /// <summary>dd/MM/yyyy HH:mm:ss, as StringUtil.DateTimeToString.</summary>
        public static string DateTimeToString(DateTime date)
        {
            return StringUtil.DateTimeToString(date);
        }

        /// <summary>The date of dd/MM/yyyy HH:mm:ss or dd/MM/yyyy text.</summary>
        public static DateTime stringToDateTime(string text)
        {
            return DateTime.ParseExact(text.Trim(), new[] { "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        /// <summary>
        /// GEN4251 when the text is not a number of at most precision digits, scale of them
        /// decimals; none for empty text.
        /// </summary>
        public static AppErrors ValidateDecimal(string text, string label, int precision, int scale)
        {
            AppErrors errors = new AppErrors();
            if (!StringUtil.isEmptyTrim(text)
                && !Regex.IsMatch(text.Trim(), @"^-?\d{1," + (precision - scale) + @"}(\.\d{1," + scale + @"})?$"))
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4251", label));
            }
            return errors;
        }

        // ValidateEmailId is in AppUtil.Certificates.cs (the Billing page checks for an empty address first).

        /// <summary>
        /// Fills the delivery-type list with the types in the user's language; withBlank puts a blank
        /// entry on top, clear empties it first, withCode shows "code - description".
        /// </summary>
        public static void getFillDeliverTypes(DropDownList list, List<CodeTableDto> types, bool withBlank, bool clear, bool withCode)
        {
            fillDropdownlistWithoutCode(list, types, withBlank, clear);
            if (withCode)
            {
                foreach (ListItem item in list.Items)
                {
                    item.Text = item.Value + " - " + item.Text;
                }
            }
        }
    }
}
