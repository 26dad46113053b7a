using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>
        /// The overridable errors among appErrors (a supervisor may let them pass); null when there
        /// are none.
        /// </summary>
        public static AppErrors extractOverridableErrors(AppErrors appErrors)
        {
            return select(appErrors, error => error.IsOverridable);
        }

        /// <summary>
        /// appErrors without its overridable errors; null when nothing is left.
        /// </summary>
        public static AppErrors extractMessagesExceptOverridable(AppErrors appErrors)
        {
            return select(appErrors, error => !error.IsOverridable);
        }

        /// <summary>
        /// Enter in the panel presses the button.
        /// </summary>
        public static void setDefaultButton(Panel panel, Button button)
        {
            panel.DefaultButton = button.ID;
        }

        /// <summary>
        /// Fills the list with the codes' descriptions in the user's language (the codes are the
        /// values); clear empties it first, withBlank puts a blank entry on top.
        /// </summary>
        public static void fillDropdownlistWithoutCode(DropDownList list, List<CodeTableDto> codes, bool withBlank, bool clear)
        {
            if (clear)
            {
                list.Items.Clear();
            }
            if (withBlank)
            {
                list.Items.Add(new ListItem("", ""));
            }
            bool french = StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH);
            foreach (CodeTableDto code in codes)
            {
                list.Items.Add(new ListItem(french ? code.TableF : code.TableE, code.TableCode));
            }
        }

        /// <summary>
        /// Web processing of an IRP or O/O application: the controls are locked while it is on
        /// (isWebProcessing) and, with isReadOnlyForAll, for every user outside the ministry.
        /// </summary>
        public static void DoWebProLogicForIrpOO(bool isWebProcessing, bool isReadOnlyForAll, WebControl[] controls)
        {
            bool readOnly = isWebProcessing || (isReadOnlyForAll && !UtilSettings.SessionContext.IsInternal);
            foreach (WebControl control in controls)
            {
                if (control is TextBox)
                {
                    ((TextBox)control).ReadOnly = ((TextBox)control).ReadOnly || readOnly;
                }
                else if (readOnly)
                {
                    control.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The date as the screens show it, dd/MM/yyyy.
        /// </summary>
        public static string DateToString(DateTime date)
        {
            return StringUtil.DateToString(date);
        }

        /// <summary>
        /// GEN4223 when the field's text is empty, GEN4211 when it is not a date (dd/MM/yyyy);
        /// none otherwise.
        /// </summary>
        public static AppErrors ValidateDate(string label, string text)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.isEmptyTrim(text))
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4223", label));
            }
            else if (!StringUtil.isDateInFormat(text))
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4211", label));
            }
            return errors;
        }

        /// <summary>
        /// The country of a jurisdiction: US for the states, CA for the provinces and territories.
        /// </summary>
        public static string getCountryCode(string jur)
        {
            return Array.IndexOf(Provinces, jur) >= 0 ? "CA" : "US";
        }

        private static readonly string[] Provinces = { "AB", "BC", "MB", "NB", "NL", "NS", "NT", "NU", "ON", "PE", "QC", "SK", "YT" };
    }
}
