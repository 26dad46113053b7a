using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace Utility.Core.Util.Helper
{
    /// <summary>
    /// Page helpers of the Enterprise app: drop-down options, the request's query, zip codes and phone numbers.
    /// In Utility.Core.Util.Helper (imported by SelfRegistrationController), not Utility.Core.Util: the controllers that
    /// import Utility.Core.Util with Utility.Standard.Util.Constants statically mean Constants.AppUtil by AppUtil.
    /// </summary>
    public static class AppUtil
    {
        private static readonly string[] CanadianJurisdictions = { "AB", "BC", "MB", "NB", "NL", "NS", "NT", "NU", "ON", "PE", "QC", "SK", "YT" };

        public static AppErrors extractErrors(AppErrors errors)
        {
            return Constants.AppUtil.extractErrors(errors);
        }

        /// <summary>Options "code - description" (value: the code), a blank one first when addBlank; selected marks one code.</summary>
        public static List<SelectListItemVo> getSelectListItemsWithCode(Dictionary<string, string> codes, bool addBlank, string selected)
        {
            return Options(codes, addBlank, selected, true);
        }

        /// <summary>Options showing the description only (value: the code).</summary>
        public static List<SelectListItemVo> getSelectListItemsWithOutCode(Dictionary<string, string> codes, bool addBlank, string selected)
        {
            return Options(codes, addBlank, selected, false);
        }

        private static List<SelectListItemVo> Options(Dictionary<string, string> codes, bool addBlank, string selected, bool withCode)
        {
            List<SelectListItemVo> items = new List<SelectListItemVo>();
            if (addBlank)
                items.Add(new SelectListItemVo { Text = string.Empty, Value = string.Empty });
            items.AddRange(codes.Select(c => new SelectListItemVo { Value = c.Key, Text = withCode ? c.Key + " - " + c.Value : c.Value, Selected = c.Key == selected }));
            return items;
        }

        /// <summary>A value of the current request's query string, or null (Constants.AppUtil reads it; the host sets its reader).</summary>
        public static string getQueryStringValue(string key)
        {
            return Constants.AppUtil.getQueryStringValue(key);
        }

        /// <summary>count different numbers from min (inclusive) to max (exclusive), in random order.</summary>
        public static List<int> getRandomNumberList(int min, int max, int count)
        {
            return Enumerable.Range(min, max - min).OrderBy(n => Random.Shared.Next()).Take(count).ToList();
        }

        /// <summary>A Canadian jurisdiction takes a postal code (A1A 1A1), the others a 5- or 9-digit zip code.</summary>
        public static AppErrors validateZipCode(string jur, string zip, string label)
        {
            AppErrors errors = new AppErrors();
            string pattern = CanadianJurisdictions.Contains(jur) ? @"^[A-Za-z]\d[A-Za-z] ?\d[A-Za-z]\d$" : @"^\d{5}(-?\d{4})?$";
            if (!Regex.IsMatch(zip?.Trim() ?? string.Empty, pattern))
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1352, new[] { label }));
            return errors;
        }

        /// <summary>The zip code as stored: upper case, without blanks and dashes.</summary>
        public static string convertZipCode(string zip, string jur)
        {
            return (zip ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty).ToUpperInvariant();
        }

        /// <summary>A 10-digit number as 999-999-9999; others as they are.</summary>
        public static string convertPhoneNo(string phone)
        {
            return phone != null && Regex.IsMatch(phone, @"^\d{10}$") ? phone.Substring(0, 3) + "-" + phone.Substring(3, 3) + "-" + phone.Substring(6) : phone;
        }
    }
}
