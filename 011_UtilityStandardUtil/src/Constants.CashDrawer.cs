using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    /// <summary>The settings and helpers of the cash drawer screens (appsettings.json).</summary>
    public static partial class Constants
    {
        /// <summary>Enterprise permits are sold (their supplements give the dates of a cart's permit rows).</summary>
        public static bool IsEnterprisePermitPresent => Setting("IsEnterprisePermitPresent") == "Y";
        /// <summary>Escrow pay types are counted in the drawers.</summary>
        public static bool AllowEscrowPayTypes => Setting("Constants:AllowEscrowPayTypes") == "Y";

        /// <summary>The pay types whose payments are listed one by one on the cheque details report (cheques, certified funds).</summary>
        public static readonly string[] CheckDetails = { "UICHQ", "UICEF", "CICHQ", "CICEF" };

        /// <summary>The card pay types.</summary>
        public static readonly string[] CreditCardDetails = { "UICRD", "CICRD" };

        /// <summary>The map key of a drawer count's pay types.</summary>
        public const string RECONCILE_CASH_DR_PAY_TYPE_VO = "RECONCILE_CASH_DR_PAY_TYPE_VO";

        /// <summary>The drawer statuses.</summary>
        public static readonly Dictionary<string, string> CashDrStatus = new Dictionary<string, string>
        {
            { "O", "Open" }, { "I", "Initialized" }, { "H", "Held" }, { "R", "Reconciled" }, { "C", "Closed" },
        };


        /// <summary>
        /// Texts in the descriptions and program transactions of invoices that are not of a program
        /// area (the cart report compares BOND and ESCROW with case, the payment posting without).
        /// </summary>
        public static class PayTypedESC
        {
            public const string BOND = "Bond";
            public const string ESCROW = "Escrow";
            public const string PRE_PAY = "PRE-PAID";
            public const string MISCELLSNEOUDFEE = "Miscellaneous Fee";
        }

        public static partial class UtilSettings
        {
            /// <summary>
            /// The message of a key, its {0}, {1}… filled from args: the catalog entry of the section
            /// ApplicationMessages ("kind|text", kind E an error, O an error a supervisor may override,
            /// W a warning, I information), else the text of Resources/AppResources.resx (an error). An
            /// unknown key gives an error whose text is the key.
            /// </summary>
            public static AppError ApplicationMessages(string key, params string[] args)
            {
                string entry = Setting("ApplicationMessages:" + key) ?? "E|" + (AppResources.ResourceManager.GetString(key) ?? key);
                string kind = entry.Substring(0, 1);
                string text = args == null || args.Length == 0 ? entry.Substring(2) : string.Format(entry.Substring(2), args);
                if (kind == "I")
                    return new AppError(null, key, text, key, false, "info");
                return new AppError(null, key, text, key, kind == "E" || kind == "O") { IsOverridable = kind == "O" };
            }

            /// <summary>The text of a key's message (see ApplicationMessages).</summary>
            public static string ErrorMessages(string key)
            {
                return ApplicationMessages(key).Message;
            }

            public static string AppUrl => Setting("UtilSettings:AppUrl");
            public static string BLOCK_SIZE => Setting("UtilSettings:BlockSize");
            public static int BlockSize => StringUtil.ConvertToInt(BLOCK_SIZE);
            public static string BatchOfficeLocation => Setting("UtilSettings:BatchOfficeLocation");
            public static string RoleLBP => Setting("UtilSettings:RoleLBP") ?? string.Empty;
            public static string CollectionRoles => Setting("UtilSettings:CollectionRoles") ?? string.Empty;
            /// <summary>The drawer statuses ("E", "W", "O") for which open drawers block reconciling.</summary>
            public static string CashDrawerHoldAllRecon => Setting("UtilSettings:CashDrawerHoldAllRecon");
        }

        public static partial class IrpSettings
        {
            public static string SuperRoles => Setting("IrpSettings:SuperRoles") ?? string.Empty;
            /// <summary>The folder of the merged PDFs (ends with a separator).</summary>
            public static string MergeFilePath => Setting("IrpSettings:MergeFilePath");
        }

        public static partial class AppUtil
        {
            /// <summary>Options of a code → description map, the option of code selected chosen; blankRow puts an empty option first.</summary>
            public static List<SelectListItemVo> getSelectListItemsWithCode(Dictionary<string, string> codes, bool blankRow, string selected = "")
            {
                List<SelectListItemVo> items = codes.Select(c => new SelectListItemVo { Value = c.Key, Text = c.Value, Selected = c.Key == selected }).ToList();
                if (blankRow)
                    items.Insert(0, new SelectListItemVo { Value = string.Empty, Text = string.Empty });
                return items;
            }

            /// <summary>The passwords are kept as they are (see the sign-in stand-in), so this gives the text back.</summary>
            /// <summary>An error (GEN2002) when the date of the field label is not a real date.</summary>
            public static AppErrors ValidateDate(string label, DateTime date)
            {
                AppErrors errors = new AppErrors();
                if (date == DateTime.MinValue)
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN2002", label));
                return errors;
            }

            /// <summary>The PDFs of files that exist, one after the other, in one PDF of the name in folder; its path, or "" when there were none.</summary>
            public static string mergePdfFiles(List<string> files, string folder, string name, bool deleteFiles = false)
            {
                List<string> existing = files.Where(f => !string.IsNullOrEmpty(f) && System.IO.File.Exists(f)).ToList();
                if (existing.Count == 0)
                    return string.Empty;
                System.IO.Directory.CreateDirectory(folder);
                using (PdfSharp.Pdf.PdfDocument merged = new PdfSharp.Pdf.PdfDocument())
                {
                    foreach (string file in existing)
                        using (PdfSharp.Pdf.PdfDocument part = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                            foreach (PdfSharp.Pdf.PdfPage page in part.Pages)
                                merged.AddPage(page);
                    merged.Save(System.IO.Path.Combine(folder, name));
                }
                return System.IO.Path.Combine(folder, name);
            }

            /// <summary>The role works at a financial location (one of the collection roles).</summary>
            public static bool checkForFinancialLocationEnable(string role)
            {
                return StringUtil.equalsIgnoreCaseOr(role, UtilSettings.CollectionRoles.Split(','));
            }

            public static string getPasswordDecrypted(string password, DateTime lastUpdTs)
            {
                return password;
            }
        }
    }
}
