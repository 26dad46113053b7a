/*
 * Buttons posted as form_button_Name, as names to compare against. Each constant's value is
 * spelled exactly like its name, so a handler can compare the posted text with the constant
 * directly. WelvidexHtmlHelper.cButton also uses the name as the button's visible text, so a
 * button built from BUTTON_ADD shows "BUTTON_ADD" on the page.
 */
namespace Utility.Core.Util
{
    /// <summary>
    /// The buttons of the Enterprise pages. A pressed button posts its name as form_button_Name
    /// (see WelvidexHtmlHelper.cButton), which the page handlers switch on.
    /// </summary>
    public static class Buttons
    {
        /// <summary>
        /// These plain names are separate values from the prefixed and suffixed families below, so
        /// a handler that checks Back does not see a press of BACK_BTN, btn_Back or BUTTON_BACK.
        /// </summary>
        public const string Add = "Add";
        public const string AddrOverride = "AddrOverride";
        public const string Approve = "Approve";
        public const string Back = "Back";
        public const string Cancel = "Cancel";
        public const string CancelAppt = "CancelAppt";
        public const string CashDrawerReport = "CashDrawerReport";
        public const string CdActivity = "CdActivity";
        public const string CheckDetails = "CheckDetails";
        public const string Comments = "Comments";
        public const string Edit = "Edit";
        public const string Exit = "Exit";
        public const string GridSelect = "GridSelect";
        public const string Help = "Help";
        public const string Hidden = "Hidden";
        public const string Proceed = "Proceed";
        public const string Quit = "Quit";
        public const string Reconcile = "Reconcile";
        public const string ReconcileInquiry = "ReconcileInquiry";
        public const string Refresh = "Refresh";
        public const string Reject = "Reject";
        public const string Select = "Select";
        public const string SelectLocation = "SelectLocation";
        public const string ViewReports = "ViewReports";
        /// <summary>
        /// The _BTN family is upper case; string comparison is case-sensitive, so "Back" and
        /// "BACK_BTN" never match each other.
        /// </summary>
        public const string BACK_BTN = "BACK_BTN";
        public const string CLEAR_BTN = "CLEAR_BTN";
        public const string PROCEED_BTN = "PROCEED_BTN";
        public const string QUIT_BTN = "QUIT_BTN";
        /// <summary>
        /// The btn-prefixed names mix cases (btnCopyForward, btn_AddtoEnt), and each must be posted
        /// with exactly that spelling to match.
        /// </summary>
        public const string btnCopyForward = "btnCopyForward";
        public const string btnPopup = "btnPopup";
        public const string btn_AddtoEnt = "btn_AddtoEnt";
        public const string btn_Back = "btn_Back";
        public const string btn_Cancel = "btn_Cancel";
        public const string btn_CancelPayment = "btn_CancelPayment";
        public const string btn_Close = "btn_Close";
        public const string btn_Proceed = "btn_Proceed";
        /// <summary>
        /// The BUTTON_ family sits alongside the shorter names; BUTTON_ONROW_SELECT and GridSelect
        /// are different values, for example.
        /// </summary>
        public const string BUTTON_ADD = "BUTTON_ADD";
        public const string BUTTON_BACK = "BUTTON_BACK";
        public const string BUTTON_CHECK_DETAILS = "BUTTON_CHECK_DETAILS";
        public const string BUTTON_EXIT = "BUTTON_EXIT";
        public const string BUTTON_ONROW_SELECT = "BUTTON_ONROW_SELECT";
        public const string BUTTON_POST = "BUTTON_POST";
        public const string BUTTON_PRINT = "BUTTON_PRINT";
        public const string BUTTON_REFRESH = "BUTTON_REFRESH";
        /// <summary>
        /// A new button needs a constant here and a handler case spelled the same, or the press is
        /// not recognised.
        /// </summary>
        public const string BUTTON_SET_DEPOSIT_SLIP = "BUTTON_SET_DEPOSIT_SLIP";
    }
}
