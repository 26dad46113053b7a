/*
 * Turns customer DataRows into string arrays for grid display, with small helpers formatting each
 * column. BuildCustomerRow and BuildCustomerLinkRow share these helpers but differ in column order
 * and TIN width: the first starts with an empty cell and ends with the encrypted inquiry link, the
 * second starts with that link and has no empty cell.
 */
using System.Collections.Generic;
using Utility.Core;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using System.Data;

using Utility.Standard.Dto.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// An address counts as complete only when line one, juris, city and zip are all non-blank;
        /// no other address field is checked.
        /// </summary>
        private static bool HasCompleteAddress(EntClientAddressDto address)
        {
            return !StringUtil.isBlank(address.addrlineOne)
                && !StringUtil.isBlank(address.juris)
                && !StringUtil.isBlank(address.city)
                && !StringUtil.isBlank(address.zip);
        }

        /// <summary>
        /// A null cell becomes an empty string, so callers never get null text.
        /// </summary>
        private static string FieldText(DataRow row, string column)
        {
            return (row.Field<object>(column) ?? string.Empty).ToString();
        }

        private static string FormatParentRin(DataRow row)
        {
            // The RIN is shown only when it converts to a positive number, zero-padded to nine
            // digits, e.g. 1234 becomes "000001234"; zero or non-numeric gives blank.
            return StringUtil.ConvertToInt(FieldText(row, "PARENT_RIN")) > 0
                ? StringUtil.leftPad(row.Field<object>("PARENT_RIN").ToString(), 9, '0')
                : "";
        }

        private static string FormatTin(DataRow row, int width)
        {
            // A null or "0" TIN gives an empty cell; otherwise PadLeft pads to the width, e.g.
            // 12345 at width 9 becomes "000012345", and longer values are kept whole.
            return (row.Field<object>("TIN") ?? (object)0).ToString() == "0"
                ? string.Empty
                : row.Field<object>("TIN").ToString().PadLeft(width, '0');
        }

        private string FormatApplicationType(DataRow row)
        {
            return showApplicationType(FieldText(row, "CLIENT_APP_TYPE"), FieldText(row, "CLIENT_TYPE"));
        }

        private static string FormatStatus(DataRow row, Dictionary<string, string> allItems)
        {
            // A status missing from allItems makes the indexer throw KeyNotFoundException.
            string status = row.Field<object>("CLIENT_STATUS").ToString();
            return status + " - " + allItems[status];
        }

        private string GetEncryptedCustomerUrl(DataRow row)
        {
            // The target joins the inquiry page name, the command separator and the CAN (0 when
            // null) before being encrypted for use in a URL.
            string target = ControllerConstants.DisplayPage.CustomerInquiry.ToString()
                + Constants.CmndStrSep
                + (row.Field<object>("CAN") ?? (object)0).ToString();
            return _ServiceUtil.getWelvidexEncryptionForUrl(target);
        }

        private string[] BuildCustomerRow(DataRow row, Dictionary<string, string> allItems)
        {
            return new string[]
            {
                "",
                FieldText(row, "CAN"),
                FormatParentRin(row),
                FormatTin(row, 9),
                FieldText(row, "NSC"),
                FieldText(row, "BUS_NAME"),
                FormatApplicationType(row),
                FormatStatus(row, allItems),
                GetEncryptedCustomerUrl(row)
            };
        }

        private string[] BuildCustomerLinkRow(DataRow row, Dictionary<string, string> allItems)
        {
            return new string[]
            {
                GetEncryptedCustomerUrl(row),
                FieldText(row, "CAN"),
                FormatParentRin(row),
                FormatTin(row, 8),
                FieldText(row, "NSC"),
                FieldText(row, "BUS_NAME"),
                FormatApplicationType(row),
                FormatStatus(row, allItems)
            };
        }
    }
}
