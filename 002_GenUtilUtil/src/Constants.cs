/*
 * Holds the program's shared fixed values: status and type codes, fee and message keys, format
 * strings, page and report-template paths, and folder and column names, grouped in Constants and
 * its nested classes. Const members are copied into callers when they compile. Static fields are
 * read at run time, and any code can reassign them for the whole process. GiveInquiryPopUpString
 * and GiveRootAppPath build text from the current request and session, and
 * BulkPermitStatus.GetDisplayValue labels a status code. The CrystalRepots paths are joined once,
 * when that class is initialised, from UtilSettings.ReportTemplate, while UserType, PkgDocDict and
 * EscrowReasonCodesDesc build a new dictionary on each read.
 */
#region

using System;
using System.Collections.Generic;
using System.Web;
using GenUtil.Util;
using System.Xml;

#endregion

namespace GenUtil.Util {
    public partial class Constants {
        /// <summary>
        /// ReportMainHeaderName and TransactionRevenueHeader are static fields rather than const,
        /// like many members further down. Their text is read at run time from one shared field, so
        /// any code may reassign it, and every later reader in the process sees the new text,
        /// whatever request it serves. Const members, by contrast, are fixed and copied into each
        /// caller at compile time.
        /// </summary>
        public static string ReportMainHeaderName = "PROVINCIAL CARRIER SERVICES";
        public static string TransactionRevenueHeader = "TRANSACTION REVENUE";
        /// <summary>
        /// MaxYear and MinYear are const ints, so the compiler copies 2100 and 1900 into each
        /// calling assembly. A changed value reaches other assemblies only after they are rebuilt.
        /// Being const, they can also serve as switch case labels and attribute arguments, which
        /// static fields cannot.
        /// </summary>
        public const int MaxYear = 2100;
        public const int MinYear = 1900;
        public const int MargeFileSize = 5000;
        /// <summary>
        /// In a .NET custom date format the '/' is a placeholder for the formatting culture's date
        /// separator, not a literal slash. A culture whose separator is '.' therefore produces
        /// dots. Pass CultureInfo.InvariantCulture to both ToString and ParseExact when slashes are
        /// required. dd and MM always pad to two digits, so the ninth day of the fourth month comes
        /// out as 09/04 followed by the four-digit year, day first.
        /// </summary>
        public const string DateFormat = "dd/MM/yyyy";
        /// <summary>
        /// In this format the bare T is not a format specifier and is copied as written, and the
        /// quoted 'Z' is emitted literally. HH is the 24-hour clock and ':' is the culture's time
        /// separator. The format converts nothing to UTC: a local time of 14:05:09 is printed as
        /// T14:05:09Z whatever the DateTime's Kind. The day-first order also differs from the
        /// year-first ISO8601DateFormat further down.
        /// </summary>
        public const string ApplicationStatusDateTimeFormat = "dd/MM/yyyyTHH:mm:ss'Z'";
        /// <summary>
        /// hh is the 12-hour clock from 01 to 12 and tt is the culture's AM/PM designator. Under an
        /// English culture, 14:05:09 prints as 02:05:09 PM and 00:30:00 prints as 12:30:00 AM.
        /// Parsing this text back with ParseExact needs the same format and a culture with the same
        /// designators, or the hour cannot be placed.
        /// </summary>
        public const string FullDateFormat = "dd/MM/yyyy hh:mm:ss tt";
        /// <summary>
        /// DateSeparator is a literal slash. Splitting text produced with DateFormat on it works
        /// only if that text was formatted under a culture whose separator really is '/', such as
        /// the invariant culture, because DateFormat's slashes are culture placeholders.
        /// </summary>
        public const string DateSeparator = "/";
        /// <summary>
        /// Split_Char is the pipe used as a field delimiter. String.Split keeps empty entries by
        /// default, so splitting A|B||C on it gives four parts, the third of them empty. Callers
        /// that must drop empties have to pass StringSplitOptions.RemoveEmptyEntries.
        /// </summary>
        public const char Split_Char = '|';
        /// <summary>
        /// TempReport is a verbatim literal, so its backslash stays a backslash instead of starting
        /// an escape sequence. The leading '~' means the path is relative to the application root
        /// and must be mapped to a physical path, for example with Server.MapPath, before any file
        /// access.
        /// </summary>
        public const string TempReport = @"~//Correspondence\Temp.rpt";
        public const string SecurityConstant = "CELTICENC";
        /// <summary>
        /// PRE_PAID holds the same text, PRE-PAID, as PayType.PREPAID. This one is const and that
        /// one a static field, but the strings are equal, so comparing against either gives the
        /// same result as long as neither static field has been reassigned.
        /// </summary>
        public const string PRE_PAID = "PRE-PAID";
        /// <summary>
        /// Unladen_weight_permi and Temporary_breakdown_permit hold exactly the same text as
        /// ENTFunctions.UNLADEN_WEIGHT_PERMIT and ENTFunctions.TEMPORARY_BREAKDOWN_PERMIT. Text
        /// produced from one set therefore compares equal to the other.
        /// </summary>
        public const string Unladen_weight_permi = "UNLADEN WEIGHT PERMIT";
        public const string Temporary_breakdown_permit = "TEMPORARY BREAKDOWN PERMIT";
        /// <summary>
        /// PRE_PAID_TO_REFUND and STORED_CREDIT_TO_REFUND are spaced, upper-case texts. Two-letter
        /// codes under matching names live in RefundTransType (PrePaidToRefund is PP,
        /// StoredCreditToRefund is SC). The long text and the short code never compare equal, so a
        /// value must be checked against the set it came from.
        /// </summary>
        public const string PRE_PAID_TO_REFUND = "PRE-PAID TO REFUND";
        public const string STORED_CREDIT_TO_REFUND = "STORED CREDIT TO REFUND"; 
        /// <summary>
        /// The _E and _F constants come in pairs holding English and French text for the same
        /// status. The French forms contain accented letters such as É. C# string equality is
        /// ordinal, so text arriving in a decomposed Unicode form, with a base letter plus a
        /// combining accent, will not match these precomposed literals unless it is normalized
        /// first.
        /// </summary>
        public const string SUCCESS_E = "SUCCESS";
        public const string SUCCESS_F = "RÉUSSI";
        public const string DECLINE_E = "DECLINE";
        public const string DECLINE_F = "Refusée";
        public const string APPROVED_E = "APPROVED";
        public const string APPROVED_F = "APPROUVÉ";
        public const string NOT_COMPLETED_E = "NOT COMPLETED";
        public const string NOT_COMPLETED_F = "NON COMPLETÉE";
        public const string CANCELLED_E = "CANCELLED";
        public const string CANCELLED_F = "ANNULÉE";
        public const string CREDENTIAL_BATCH_PROCESS = "CREDENTIAL BATCH PROCESS";
    
        public const string FONT_CALIBRI = "Calibri";
        public const string HANDLOGREPORT_NAME = "Hand Log Report";
        public const string SUPPLEMENTSHEET_NAME = "Supplement Details";
        public const string JURISSHEET_NAME = "Jurisdiction Fees";
        public const string HANDLOGSHEET_NAME = "HandLog Details";
        /// <summary>
        /// Short product codes vary in length: CP, FP, TP, WR and TG have two letters, while MCD
        /// and PLT have three and BATCH has five. Parsing that assumes one fixed width for these
        /// codes would split them wrongly.
        /// </summary>
        public const string BATCH = "BATCH";
        public const string COMBINED_PERMIT = "CP";
        public const string IFTA_DECAL = "MCD";
        public const string FUEL_PERMIT = "FP";
        public const string TRIP_PERMIT = "TP";
        public const string WARRANT = "WR";
        public const string TAG = "TG";
        public const string PLATE = "PLT";
        /// <summary>
        /// The reprint keys are lower case with underscores, unlike most codes here. Default string
        /// comparison is case-sensitive, so an upper-cased value such as REPRINT_INVOICE will not
        /// equal REPRINT_INVOICE's own value.
        /// </summary>
        public const string REPRINT_INVOICE = "reprint_invoice";
        public const string REPRINT_CABCARD = "reprint_cabcard";
        public const string REPRINT_TA = "reprint_ta";
        public const string REPRINT_REN_NOTICE = "reprint_renewal_notice";
        public const string REPRINT_REFUND_LETTER = "reprint_refund_letter";
        /// <summary>
        /// Every IFTA_* fee key in this run is three upper-case letters beginning with F. That sets
        /// them apart from the static three-letter fee codes such as SHP and DUE declared further
        /// down, so none of those texts can collide with these keys.
        /// </summary>
        public const string IFTA_LICENSE_FEE_KEY = "FLI";
        public const string IFTA_DECAL_FEE_KEY = "FDC";
        //IFTA Fees Keys
        public const string IFTA_SHIPPING_FEE_KEY = "FSH";
        public const string IFTA_REINSTATEMENT_FEE_KEY = "FRE";
        public const string IFTA_NAME_CHANGE_FEE_KEY = "FNC";
        public const string IFTA_DUPLICATE_KEY_FEE = "FDU";
        public const string IFTA_INTEREST_LATE_FILLING = "FLF";
        public const string IFTA_INTEREST_LATE_PAYMENT = "FLP";
        public const string IFTA_REPRINT_TAX_RETURN_FEE = "FRT";
        /// <summary>
        /// IFTA_INTEREST_RATE holds the key text FIR, not a numeric rate. Treating it as a number,
        /// for example with decimal.Parse, throws FormatException.
        /// </summary>
        public const string IFTA_INTEREST_RATE = "FIR";
        /// <summary>
        /// DEPOSIT_TYPE_CONSUME_INVOICE is P, a letter that also appears as
        /// COMMON_PAYMENT_STATUS_PAID, changeAmtStatus.PREPAID, BulkPermitStatus.PAID and several
        /// address and status codes. A bare P can only be interpreted together with the field or
        /// column it was read from.
        /// </summary>
        public const string DEPOSIT_TYPE_CONSUME_INVOICE = "P";
        /// <summary>
        /// WITH_AMT_CAD and WITH_AMT_USD are repeated with identical text in WelvidexMapKeys. Both
        /// copies are const, so a key stored under one can be read back with the other.
        /// </summary>
        public const string WITH_AMT_CAD = "WITH_AMT_CAD";
        public const string WITH_AMT_USD = "WITH_AMT_USD";
        /// <summary>
        /// PLATE_ASSIGN_COMPLETE is A, the same single letter as ACTIVE_CD, CU02_ADD_ADDRESS,
        /// CustStat.ACTIVE and UserStatus.ACTIVE. These letters are only meaningful alongside the
        /// field they belong to.
        /// </summary>
        public const string PLATE_ASSIGN_COMPLETE = "A";
        public const string ENVIRONMENT_VARIABLE = "DEVT";

        /// <summary>
        /// Unlike DateFormat, this format's hyphens are literal characters rather than culture
        /// separators, so the output is the same under any culture. Because the year comes first
        /// and every part is zero-padded, ordinal sorting of these strings matches chronological
        /// order.
        /// </summary>
        public const string ISO8601DateFormat = "yyyy-MM-dd";
        /// <summary>
        /// lblSignOutChange and lblSignOutChangeFr each end with a space, so text appended directly
        /// after them is separated by exactly one space. lblLogIn, lblPlease and their French forms
        /// have no trailing space, and joining them needs explicit spacing.
        /// </summary>
        public const string lblSignOutChange = "Your session does not exist or has been expired or unauthorized access. ";
        public const string lblSignOutChangeFr = "Votre session n'existe pas ou est expirée ou l'accès n'est pas autorisé. ";
        public const string lblLogIn = "Log-In";
        public const string lblLogInFr = "ouvrir une session";
        public const string lblPlease = "Please";
        public const string lblPleaseFr = "Veuillez";
        /// <summary>
        /// Returns JavaScript source text, not a URL, meant to open url in a popup. The session
        /// flag UtilSettings.SessionContext.IsFromPhoenixClient chooses the form. When it is set,
        /// the result is a call to window.external.WebReq_OpenMCSPopup with both arguments escaped
        /// for JavaScript. Otherwise the result is whatever IRPConstants.myFunction returns for
        /// url. The session context is read on every call, before either branch runs.
        /// </summary>
        public static string GiveInquiryPopUpString(string url, string titleName)
        {
            string popJS = "";
            if (UtilSettings.SessionContext.IsFromPhoenixClient)
            {
                // JavaScriptStringEncode escapes quotes, backslashes and control characters. A url
                // containing a'b therefore becomes a\'b and cannot close the single-quoted
                // argument early. Both values are wrapped in single quotes here, so this encoding
                // is what keeps the generated call well formed.
                popJS = "window.external.WebReq_OpenMCSPopup('" + HttpUtility.JavaScriptStringEncode(url) + "','" + HttpUtility.JavaScriptStringEncode(titleName) + "');";
            }
            else
            {
                // On this path titleName is not used. Only url reaches IRPConstants.myFunction,
                // with string.Empty for its other two arguments, and no encoding is applied here,
                // so any escaping of url depends on that method.
                popJS = IRPConstants.myFunction(url, string.Empty, string.Empty);
            }
            return popJS;

        }
        /// <summary>
        /// Builds the application's absolute root, made of scheme text, host and port, and virtual
        /// directory, with no trailing slash, so callers can append a slash and a page name. It
        /// reads HttpContext.Current, which is null outside request processing. Calling it from a
        /// background thread or a batch job therefore throws NullReferenceException.
        /// </summary>
        public static string GiveRootAppPath()
        {
            // AbsoluteUri is the full address of the current request. For an HTTP request it
            // always has a path of at least '/' after the host, and the slash search below depends
            // on that.
            string url = HttpContext.Current.Request.Url.AbsoluteUri;
            // Moves past the '//' that ends the scheme. With a four-letter scheme, '//' starts at
            // index 5, so nProtocolSlash is 7, the first character of the host.
            int nProtocolSlash = url.IndexOf("//") + 2;
            // Finds the first '/' after the host. With a host-and-port of four characters such as
            // h:81, that slash is at index 11, so the Substring on the return line takes 11 − 7 =
            // 4 characters and yields exactly h:81. The request's own scheme is never copied.
            int nDomainSlash = url.IndexOf('/', nProtocolSlash);

            string processedUrl = "";

            //HttpRequest.ApplicationPath gives the applicaton relative
            //i.e. for / if the application does not have a virtual dir
            // /mydir if the app is in a virtual dir
            //doing the below so that the root path is successfully constructed
            //with out the / for a non v dir application
            if (HttpContext.Current.Request.ApplicationPath == "/")
                processedUrl = "";
            else
                processedUrl = HttpContext.Current.Request.ApplicationPath;

            // Joins the text from AppUtil.getUrlScheme(), the host-and-port cut from the request,
            // and the application path. With host h:81 and ApplicationPath /v, the result is that
            // scheme text followed by h:81/v. Nothing is inserted between the scheme text and the
            // host, so any separator must already be part of getUrlScheme's result.
            return AppUtil.getUrlScheme() + url.Substring(nProtocolSlash, nDomainSlash - nProtocolSlash) + processedUrl;
        }

        public static Dictionary<string, string> UserType { get { return new Dictionary<string, string>() { { "W", "External" }, { "I", "Internal" } }; } }

        /// <summary>
        /// IsDemo and IsIRPAppPresent are mutable static flags that start as false and true. A
        /// single assignment changes them for every request in the process until the AppDomain is
        /// unloaded.
        /// </summary>
        public static bool IsDemo = false;
        public static bool IsIRPAppPresent = true;
        /// <summary>
        /// Every IFTA_FT_* fuel-type code is exactly three characters, and all twelve differ, so a
        /// fixed three-character field can hold any of them. Some mix letters and digits, such as
        /// E85 and A55, so they must not be validated as letters only.
        /// </summary>
        public static string IFTA_FT_GASOLINE = "GAS";
        public static string IFTA_FT_DIESEL = "DSL";
        public static string IFTA_FT_GASOHOL = "GSH";
        public static string IFTA_FT_PROPANE = "PRO";
        public static string IFTA_FT_LNG = "LNG";
        public static string IFTA_FT_CNG = "CNG";
        public static string IFTA_FT_ETHANOL = "ETH";
        public static string IFTA_FT_E85 = "E85";
        public static string IFTA_FT_M85 = "M85";
        public static string IFTA_FT_A55 = "A55";
        public static string IFTA_FT_BIODIESEL = "BIO";
        public static string IFTA_FT_METHANOL = "MTH";
        /// <summary>
        /// SHIPPING_FEES through LATE_REG_INTEREST are fee-type codes, each three upper-case
        /// letters. PANELTY_FEES holds PEN, which is also the value of RefundStatus.PENDING, so a
        /// bare PEN can only be read correctly together with its source field.
        /// </summary>
        public static string SHIPPING_FEES = "SHP";
        public static string CABCARD_FEES = "CAB";
        public static string REPLACE_TAG_FEES = "RTF";
        public static string DUES_FEES = "DUE";
        public static string NON_USE_FEES = "NOU";
        public static string PANELTY_FEES = "PEN";
        public static string LATE_PAY_PANELTY = "LPP";
        public static string LATE_REG_INTEREST = "LRI";
        /// <summary>
        /// BASEJURIS holds ON, the same text as the const Jurisdistion.Ontario. Because BASEJURIS
        /// is static and writable, an assignment at run time would make the two differ, while
        /// Jurisdistion.Ontario cannot change.
        /// </summary>
        public static string BASEJURIS = "ON";
        /// <summary>
        /// The status words and the one-letter codes below are parallel by field name. The words
        /// are whole upper-case terms, and SUSPEND holds SUSPENDED rather than SUSPEND, so a word
        /// value cannot be rebuilt from the field name.
        /// </summary>
        public static string ACTIVE = "ACTIVE";
        public static string INACTIVE = "INACTIVE";
        public static string SUSPEND = "SUSPENDED";
        public static string REMOVE = "REMOVE";
        public static string ACTIVE_CD = "A";
        public static string DISCARD_CD = "D";
        public static string INACTIVE_CD = "I";
        public static string SUSPEND_CD = "S";
        public static string REMOVE_CD = "R";
        public static string BATCH_BILLING_ACTION = "BB";
        public static string BATCH_LEDGER_REPORT_ACTION = "LD";
        /// <summary>
        /// A custom numeric format for ToString. The 0.00 part forces at least one integer digit
        /// and exactly two decimals, and the leading # places add nothing. So 5 prints as 5.00, 0
        /// as 0.00 and 1234.5 as 1234.50. There are no group separators, and the decimal mark comes
        /// from the formatting culture, so a comma-decimal culture prints 5,00.
        /// </summary>
        public static string FEES_DISPLAY_FORMAT = "######0.00";
        public static string NotConverted = "Not Converted";
        public static string TemporarilyCommented = "TemporarilyCommented";
        /// <summary>
        /// The CU02 address actions are A for add, C for change and D for delete, one letter each
        /// and distinct within the group. The same letters reappear as ACTIVE_CD and DISCARD_CD, so
        /// they carry meaning only with this field set.
        /// </summary>
        public static string CU02_ADD_ADDRESS = "A";
        public static string CU02_CHANGE_ADDRESS = "C";
        public static string CU02_DELETE_ADDRESS = "D";
        /// <summary>
        /// The default encryption choice is TripleDES, whose underlying value in EncryptionTypes is
        /// 1. As a static field it can be reassigned, and the new default then applies to every
        /// later reader in the process.
        /// </summary>
        public static EncryptionTypes DefaultEncryptionType = EncryptionTypes.TripleDES;
        /// <summary>
        /// POP_UP_START and POP_UP_END bracket a page address to form a javascript: link. Wrapping
        /// a.aspx gives javascript:openInPopup('a.aspx');. No escaping is applied, so an address
        /// containing a single quote would end the string argument early unless the caller encodes
        /// it, as GiveInquiryPopUpString does with JavaScriptStringEncode.
        /// </summary>
        public static string POP_UP_START = "javascript:openInPopup('";
        public static string POP_UP_END = "');";
        /// <summary>
        /// These key names mostly differ from their values: MAP_MENU holds parentTab,
        /// FUNCTION_NAME_VAR holds functionName, FUNCTION_ID_VAR holds functionId and
        /// APPLICATION_TYPE holds appType. Only APPLICATION_ACTION repeats its own name, so search
        /// by value when tracing where one of these keys is read.
        /// </summary>
        public static string MAP_MENU = "parentTab";
        public static string FUNCTION_NAME_VAR = "functionName";
        public static string FUNCTION_ID_VAR = "functionId";
        public static string APPLICATION_TYPE = "appType";
        public static string APPLICATION_ACTION = "APPLICATION_ACTION";
        /// <summary>
        /// YES and NO are Y and N. GetScanDocumentNowOrLater uses the same two letters for scan-now
        /// and not-required, with L added for scan-later.
        /// </summary>
        public static string YES = "Y";
        public static string NO = "N";
        public static string RECONCILE_CASH_DR_PAY_TYPE_VO = "RECONCILE_CASH_DR_PAY_TYPE_VO";
        public static string COMMON_PAYMENT_STATUS_PAID = "P";
        public static string COMMON_PAYMENT_STATUS_INITIALIZE = "I";
        public static string COMMON_PAYMENT_STATUS_FAIL = "F";
        public static string SESSION_TYPE_FEE = "F";
        /// <summary>
        /// E and F hold the full words English and French, whereas LanguagePreferences.ENGLISH and
        /// FRENCH and LanguageCode hold the single letters E and F. Constants.E therefore never
        /// equals LanguagePreferences.ENGLISH, and the two sets cannot be swapped.
        /// </summary>
        public static string E = "English";
        public static string F = "French";
        /// <summary>
        /// These are decimal factors, so products keep exact decimal digits. 1000 kg × 2.20462262
        /// gives 2204.62262 lb, and 100 lb × 0.45359237 gives 45.359237 kg. 0.45359237 is the exact
        /// definition of the pound in kilograms, while 2.20462262 is its reciprocal rounded to
        /// eight places, so converting there and back can differ in the last decimal places.
        /// </summary>
        public const decimal KgToLbConversionFactor = 2.20462262m;
        public const decimal LbToKgConversionFactor = 0.45359237m;
        /// <summary>
        /// CAB_CARD_SALE and OO_SALE are upper case, while IRP_AUDIT_ENTRY is mixed case. C#
        /// equality is ordinal and case-sensitive by default, so each must be matched with exactly
        /// this casing.
        /// </summary>
        public static string CAB_CARD_SALE = "CAB CARD SALE";
        public static string IRP_AUDIT_ENTRY = "IRP Audit Entry";
        public static string OO_SALE = "OO SALE";
        /// <summary>
        /// NonPublicLocations is one list shared by the whole process and starts empty.
        /// List&lt;T&gt; is not synchronized, so adding to it while other requests read it needs a
        /// lock. Reassigning the field replaces the list for every later reader.
        /// </summary>
        public static List<string> NonPublicLocations = new List<string>();

        /// <summary>
        /// Message keys grouped by prefix. Every member's value repeats its own name, so a constant
        /// changes nothing at run time compared with writing the literal, but it lets the compiler
        /// catch a misspelt key. Renaming a member without editing its value leaves the key text
        /// unchanged.
        /// </summary>
        public static class ErrorMessages {
            /// <summary>
            /// ENTCLT numbers run from 0 to 141 with gaps at 73 and at 77 to 79, then jump to
            /// 289–292. Code that builds a key from a number, such as "ENTCLT" + n, can produce
            /// keys that have no member here.
            /// </summary>
            public const string ENTCLT0 = "ENTCLT0";
            public const string ENTCLT1 = "ENTCLT1";
            public const string ENTCLT2 = "ENTCLT2";
            public const string ENTCLT3 = "ENTCLT3";
            public const string ENTCLT4 = "ENTCLT4";
            public const string ENTCLT5 = "ENTCLT5";
            public const string ENTCLT6 = "ENTCLT6";
            public const string ENTCLT7 = "ENTCLT7";
            public const string ENTCLT8 = "ENTCLT8";
            public const string ENTCLT9 = "ENTCLT9";
            public const string ENTCLT10 = "ENTCLT10";
            public const string ENTCLT11 = "ENTCLT11";
            public const string ENTCLT12 = "ENTCLT12";
            public const string ENTCLT13 = "ENTCLT13";
            public const string ENTCLT14 = "ENTCLT14";
            public const string ENTCLT15 = "ENTCLT15";
            public const string ENTCLT16 = "ENTCLT16";
            public const string ENTCLT17 = "ENTCLT17";
            public const string ENTCLT18 = "ENTCLT18";
            public const string ENTCLT19 = "ENTCLT19";
            public const string ENTCLT20 = "ENTCLT20";
            public const string ENTCLT21 = "ENTCLT21";
            public const string ENTCLT22 = "ENTCLT22";
            public const string ENTCLT23 = "ENTCLT23";
            public const string ENTCLT24 = "ENTCLT24";
            public const string ENTCLT25 = "ENTCLT25";
            public const string ENTCLT26 = "ENTCLT26";
            public const string ENTCLT27 = "ENTCLT27";
            public const string ENTCLT28 = "ENTCLT28";
            public const string ENTCLT29 = "ENTCLT29";
            public const string ENTCLT30 = "ENTCLT30";
            public const string ENTCLT31 = "ENTCLT31";
            public const string ENTCLT32 = "ENTCLT32";
            public const string ENTCLT33 = "ENTCLT33";
            public const string ENTCLT34 = "ENTCLT34";
            public const string ENTCLT35 = "ENTCLT35";
            public const string ENTCLT36 = "ENTCLT36";
            public const string ENTCLT37 = "ENTCLT37";
            public const string ENTCLT38 = "ENTCLT38";
            public const string ENTCLT39 = "ENTCLT39";
            public const string ENTCLT40 = "ENTCLT40";
            public const string ENTCLT41 = "ENTCLT41";
            public const string ENTCLT42 = "ENTCLT42";
            public const string ENTCLT43 = "ENTCLT43";
            public const string ENTCLT44 = "ENTCLT44";
            public const string ENTCLT45 = "ENTCLT45";
            public const string ENTCLT46 = "ENTCLT46";
            public const string ENTCLT47 = "ENTCLT47";
            public const string ENTCLT48 = "ENTCLT48";
            public const string ENTCLT49 = "ENTCLT49";
            public const string ENTCLT50 = "ENTCLT50";
            public const string ENTCLT51 = "ENTCLT51";
            public const string ENTCLT52 = "ENTCLT52";
            public const string ENTCLT53 = "ENTCLT53";
            public const string ENTCLT54 = "ENTCLT54";
            public const string ENTCLT55 = "ENTCLT55";
            public const string ENTCLT56 = "ENTCLT56";
            public const string ENTCLT57 = "ENTCLT57";
            public const string ENTCLT58 = "ENTCLT58";
            public const string ENTCLT59 = "ENTCLT59";
            public const string ENTCLT60 = "ENTCLT60";
            public const string ENTCLT61 = "ENTCLT61";
            public const string ENTCLT62 = "ENTCLT62";
            public const string ENTCLT63 = "ENTCLT63";
            public const string ENTCLT64 = "ENTCLT64";
            public const string ENTCLT65 = "ENTCLT65";
            public const string ENTCLT66 = "ENTCLT66";
            public const string ENTCLT67 = "ENTCLT67";
            public const string ENTCLT68 = "ENTCLT68";
            public const string ENTCLT69 = "ENTCLT69";
            public const string ENTCLT70 = "ENTCLT70";
            public const string ENTCLT71 = "ENTCLT71";
            public const string ENTCLT72 = "ENTCLT72";
            public const string ENTCLT74 = "ENTCLT74";
            public const string ENTCLT75 = "ENTCLT75";
            public const string ENTCLT76 = "ENTCLT76";
            public const string ENTCLT80 = "ENTCLT80";
            public const string ENTCLT81 = "ENTCLT81";
            public const string ENTCLT82 = "ENTCLT82";
            public const string ENTCLT83 = "ENTCLT83";
            public const string ENTCLT84 = "ENTCLT84";
            public const string ENTCLT85 = "ENTCLT85";
            public const string ENTCLT86 = "ENTCLT86";
            public const string ENTCLT87 = "ENTCLT87";
            public const string ENTCLT88 = "ENTCLT88";
            public const string ENTCLT89 = "ENTCLT89";
            public const string ENTCLT90 = "ENTCLT90";
            public const string ENTCLT91 = "ENTCLT91";
            public const string ENTCLT92 = "ENTCLT92";
            public const string ENTCLT93 = "ENTCLT93";
            public const string ENTCLT94 = "ENTCLT94";
            public const string ENTCLT95 = "ENTCLT95";
            public const string ENTCLT96 = "ENTCLT96";
            public const string ENTCLT97 = "ENTCLT97";
            public const string ENTCLT98 = "ENTCLT98";
            public const string ENTCLT99 = "ENTCLT99";
            public const string ENTCLT100 = "ENTCLT100";
            public const string ENTCLT101 = "ENTCLT101";
            public const string ENTCLT102 = "ENTCLT102";
            public const string ENTCLT103 = "ENTCLT103";
            public const string ENTCLT104 = "ENTCLT104";
            public const string ENTCLT105 = "ENTCLT105";
            public const string ENTCLT106 = "ENTCLT106";
            public const string ENTCLT107 = "ENTCLT107";
            public const string ENTCLT108 = "ENTCLT108";
            public const string ENTCLT109 = "ENTCLT109";
            public const string ENTCLT110 = "ENTCLT110";
            public const string ENTCLT111 = "ENTCLT111";
            public const string ENTCLT112 = "ENTCLT112";
            public const string ENTCLT113 = "ENTCLT113";
            public const string ENTCLT114 = "ENTCLT114";
            public const string ENTCLT115 = "ENTCLT115";
            public const string ENTCLT116 = "ENTCLT116";
            public const string ENTCLT117 = "ENTCLT117";
            public const string ENTCLT118 = "ENTCLT118";
            public const string ENTCLT119 = "ENTCLT119";
            public const string ENTCLT120 = "ENTCLT120";
            public const string ENTCLT121 = "ENTCLT121";
            public const string ENTCLT122 = "ENTCLT122";
            public const string ENTCLT123 = "ENTCLT123";
            public const string ENTCLT124 = "ENTCLT124";
            public const string ENTCLT125 = "ENTCLT125";
            public const string ENTCLT126 = "ENTCLT126";
            public const string ENTCLT127 = "ENTCLT127";
            public const string ENTCLT128 = "ENTCLT128";
            public const string ENTCLT129 = "ENTCLT129";
            public const string ENTCLT130 = "ENTCLT130";
            public const string ENTCLT131 = "ENTCLT131";
            public const string ENTCLT132 = "ENTCLT132";
            public const string ENTCLT133 = "ENTCLT133";
            public const string ENTCLT134 = "ENTCLT134";
            public const string ENTCLT135 = "ENTCLT135";
            public const string ENTCLT136 = "ENTCLT136";
            public const string ENTCLT137 = "ENTCLT137";
            public const string ENTCLT138 = "ENTCLT138";
            public const string ENTCLT139 = "ENTCLT139";
            public const string ENTCLT140 = "ENTCLT140";
            public const string ENTCLT141 = "ENTCLT141";
            public const string ENTCLT289 = "ENTCLT289";
            public const string ENTCLT290 = "ENTCLT290";
            public const string ENTCLT291 = "ENTCLT291";
            public const string ENTCLT292 = "ENTCLT292";
            /// <summary>
            /// Single keys from other areas sit between the numbered families. Their prefixes,
            /// ENTINSDT, WEBPEN, IRPWGTGRP and IRPFLT, share no numbering with the ENTCLT run
            /// before them.
            /// </summary>
            public const string ENTINSDT01 = "ENTINSDT01";
            public const string WEBPEN01 = "WEBPEN01";
            public const string WEBPEN02 = "WEBPEN02";
            public const string WEBPEN03 = "WEBPEN03";
            public const string IRPWGTGRP22 = "IRPWGTGRP22";
            public const string IRPFLT15 = "IRPFLT15";
            /// <summary>
            /// ENTUSER keys are two-digit and out of order: 16 comes after 30, and 04, 05, 08 to
            /// 10, 15 and 17 to 24 are absent.
            /// </summary>
            public const string ENTUSER01 = "ENTUSER01";
            public const string ENTUSER02 = "ENTUSER02";
            public const string ENTUSER03 = "ENTUSER03";
            public const string ENTUSER06 = "ENTUSER06";
            public const string ENTUSER07 = "ENTUSER07";
            public const string ENTUSER11 = "ENTUSER11";
            public const string ENTUSER12 = "ENTUSER12";
            public const string ENTUSER13 = "ENTUSER13";
            public const string ENTUSER14 = "ENTUSER14";
            public const string ENTUSER25 = "ENTUSER25";
            public const string ENTUSER26 = "ENTUSER26";
            public const string ENTUSER27 = "ENTUSER27";
            public const string ENTUSER28 = "ENTUSER28";
            public const string ENTUSER29 = "ENTUSER29";
            public const string ENTUSER30 = "ENTUSER30";
            public const string ENTUSER16 = "ENTUSER16";
            public const string ENTUSER31 = "ENTUSER31";
            public const string ENTUSER32 = "ENTUSER32";
            public const string ENTUSER33 = "ENTUSER33";
            public const string ENTUSER34 = "ENTUSER34";
            public const string ENTUSER35 = "ENTUSER35";
            public const string ENTUSER36 = "ENTUSER36";
            public const string ENTUSER37 = "ENTUSER37";
            public const string ENTUSER38 = "ENTUSER38";
            public const string ENTUSER39 = "ENTUSER39";
            public const string ENTUSER40 = "ENTUSER40";
            public const string ENTUSER41 = "ENTUSER41";
            public const string ENTUSER42 = "ENTUSER42";
            /// <summary>
            /// FM_ and CO_ keys use an underscore and are listed out of numeric order, with 596
            /// first. The FM_ numbers present are 568–571, 573, 590, 593, 596 and 608, not a
            /// continuous range.
            /// </summary>
            public const string FM_596 = "FM_596";
            public const string CO_20 = "CO_20";
            public const string CO_44 = "CO_44";
            public const string FM_571 = "FM_571";
            public const string FM_573 = "FM_573";
            public const string FM_568 = "FM_568";
            public const string FM_569 = "FM_569";
            public const string FM_593 = "FM_593";
            public const string FM_608 = "FM_608";
            public const string FM_570 = "FM_570";
            public const string FM_590 = "FM_590";
            /// <summary>
            /// ENTCUST keys are unpadded and run from 0 to 7, matching the unpadded ENTCLT style
            /// rather than the two-digit ENTCASH style that follows.
            /// </summary>
            public const string ENTCUST0 = "ENTCUST0";
            public const string ENTCUST1 = "ENTCUST1";
            public const string ENTCUST2 = "ENTCUST2";
            public const string ENTCUST3 = "ENTCUST3";
            public const string ENTCUST4 = "ENTCUST4";
            public const string ENTCUST5 = "ENTCUST5";
            public const string ENTCUST6 = "ENTCUST6";
            public const string ENTCUST7 = "ENTCUST7";
            /// <summary>
            /// ENTCASH keys run from 01 to 69, padded to two digits. Ordinal sorting by key text
            /// therefore matches numeric order within this family.
            /// </summary>
            public const string ENTCASH01 = "ENTCASH01";
            public const string ENTCASH02 = "ENTCASH02";
            public const string ENTCASH03 = "ENTCASH03";
            public const string ENTCASH04 = "ENTCASH04";
            public const string ENTCASH05 = "ENTCASH05";
            public const string ENTCASH06 = "ENTCASH06";
            public const string ENTCASH07 = "ENTCASH07";
            public const string ENTCASH08 = "ENTCASH08";
            public const string ENTCASH09 = "ENTCASH09";
            public const string ENTCASH10 = "ENTCASH10";
            public const string ENTCASH11 = "ENTCASH11";
            public const string ENTCASH12 = "ENTCASH12";
            public const string ENTCASH13 = "ENTCASH13";
            public const string ENTCASH14 = "ENTCASH14";
            public const string ENTCASH15 = "ENTCASH15";
            public const string ENTCASH16 = "ENTCASH16";
            public const string ENTCASH17 = "ENTCASH17";
            public const string ENTCASH18 = "ENTCASH18";
            public const string ENTCASH19 = "ENTCASH19";
            public const string ENTCASH20 = "ENTCASH20";
            public const string ENTCASH21 = "ENTCASH21";
            public const string ENTCASH22 = "ENTCASH22";
            public const string ENTCASH23 = "ENTCASH23";
            public const string ENTCASH24 = "ENTCASH24";
            public const string ENTCASH25 = "ENTCASH25";
            public const string ENTCASH26 = "ENTCASH26";
            public const string ENTCASH27 = "ENTCASH27";
            public const string ENTCASH28 = "ENTCASH28";
            public const string ENTCASH29 = "ENTCASH29";
            public const string ENTCASH30 = "ENTCASH30";
            public const string ENTCASH31 = "ENTCASH31";
            public const string ENTCASH32 = "ENTCASH32";
            public const string ENTCASH33 = "ENTCASH33";
            public const string ENTCASH34 = "ENTCASH34";
            public const string ENTCASH35 = "ENTCASH35";
            public const string ENTCASH36 = "ENTCASH36";
            public const string ENTCASH37 = "ENTCASH37";
            public const string ENTCASH38 = "ENTCASH38";
            public const string ENTCASH39 = "ENTCASH39";
            public const string ENTCASH40 = "ENTCASH40";
            public const string ENTCASH41 = "ENTCASH41";
            public const string ENTCASH42 = "ENTCASH42";
            public const string ENTCASH43 = "ENTCASH43";
            public const string ENTCASH44 = "ENTCASH44";
            public const string ENTCASH45 = "ENTCASH45";
            public const string ENTCASH46 = "ENTCASH46";
            public const string ENTCASH47 = "ENTCASH47";
            public const string ENTCASH48 = "ENTCASH48";
            public const string ENTCASH49 = "ENTCASH49";
            public const string ENTCASH50 = "ENTCASH50";
            public const string ENTCASH51 = "ENTCASH51";
            public const string ENTCASH52 = "ENTCASH52";
            public const string ENTCASH53 = "ENTCASH53";
            public const string ENTCASH54 = "ENTCASH54";
            public const string ENTCASH55 = "ENTCASH55";
            public const string ENTCASH56 = "ENTCASH56";
            public const string ENTCASH57 = "ENTCASH57";
            public const string ENTCASH58 = "ENTCASH58";
            public const string ENTCASH59 = "ENTCASH59";
            public const string ENTCASH60 = "ENTCASH60";
            public const string ENTCASH61 = "ENTCASH61";
            public const string ENTCASH62 = "ENTCASH62";
            public const string ENTCASH63 = "ENTCASH63";
            public const string ENTCASH64 = "ENTCASH64";
            public const string ENTCASH65 = "ENTCASH65";
            public const string ENTCASH66 = "ENTCASH66";
            public const string ENTCASH67 = "ENTCASH67";
            public const string ENTCASH68 = "ENTCASH68";
            public const string ENTCASH69 = "ENTCASH69";
            /// <summary>
            /// ENTLGN keys run from 01 to 07, padded like ENTCASH.
            /// </summary>
            public const string ENTLGN01 = "ENTLGN01";
            public const string ENTLGN02 = "ENTLGN02";
            public const string ENTLGN03 = "ENTLGN03";
            public const string ENTLGN04 = "ENTLGN04";
            public const string ENTLGN05 = "ENTLGN05";
            public const string ENTLGN06 = "ENTLGN06";
            public const string ENTLGN07 = "ENTLGN07";
            /// <summary>
            /// ENTPAY keys run from 01 to 120 with 116 missing. They switch from two to three
            /// digits at 100, which affects text ordering.
            /// </summary>
            public const string ENTPAY01 = "ENTPAY01";
            public const string ENTPAY02 = "ENTPAY02";
            public const string ENTPAY03 = "ENTPAY03";
            public const string ENTPAY04 = "ENTPAY04";
            public const string ENTPAY05 = "ENTPAY05";
            public const string ENTPAY06 = "ENTPAY06";
            public const string ENTPAY07 = "ENTPAY07";
            public const string ENTPAY08 = "ENTPAY08";
            public const string ENTPAY09 = "ENTPAY09";
            public const string ENTPAY10 = "ENTPAY10";
            public const string ENTPAY11 = "ENTPAY11";
            public const string ENTPAY12 = "ENTPAY12";
            public const string ENTPAY13 = "ENTPAY13";
            public const string ENTPAY14 = "ENTPAY14";
            public const string ENTPAY15 = "ENTPAY15";
            public const string ENTPAY16 = "ENTPAY16";
            public const string ENTPAY17 = "ENTPAY17";
            public const string ENTPAY18 = "ENTPAY18";
            public const string ENTPAY19 = "ENTPAY19";
            public const string ENTPAY20 = "ENTPAY20";
            public const string ENTPAY21 = "ENTPAY21";
            public const string ENTPAY22 = "ENTPAY22";
            public const string ENTPAY23 = "ENTPAY23";
            public const string ENTPAY24 = "ENTPAY24";
            public const string ENTPAY25 = "ENTPAY25";
            public const string ENTPAY26 = "ENTPAY26";
            public const string ENTPAY27 = "ENTPAY27";
            public const string ENTPAY28 = "ENTPAY28";
            public const string ENTPAY29 = "ENTPAY29";
            public const string ENTPAY30 = "ENTPAY30";
            public const string ENTPAY31 = "ENTPAY31";
            public const string ENTPAY32 = "ENTPAY32";
            public const string ENTPAY33 = "ENTPAY33";
            public const string ENTPAY34 = "ENTPAY34";
            public const string ENTPAY35 = "ENTPAY35";
            public const string ENTPAY36 = "ENTPAY36";
            public const string ENTPAY37 = "ENTPAY37";
            public const string ENTPAY38 = "ENTPAY38";
            public const string ENTPAY39 = "ENTPAY39";
            public const string ENTPAY40 = "ENTPAY40";
            public const string ENTPAY41 = "ENTPAY41";
            public const string ENTPAY42 = "ENTPAY42";
            public const string ENTPAY43 = "ENTPAY43";
            public const string ENTPAY44 = "ENTPAY44";
            public const string ENTPAY45 = "ENTPAY45";
            public const string ENTPAY46 = "ENTPAY46";
            public const string ENTPAY47 = "ENTPAY47";
            public const string ENTPAY48 = "ENTPAY48";
            public const string ENTPAY49 = "ENTPAY49";
            public const string ENTPAY50 = "ENTPAY50";
            public const string ENTPAY51 = "ENTPAY51";
            public const string ENTPAY52 = "ENTPAY52";
            public const string ENTPAY53 = "ENTPAY53";
            public const string ENTPAY54 = "ENTPAY54";
            public const string ENTPAY55 = "ENTPAY55";
            public const string ENTPAY56 = "ENTPAY56";
            public const string ENTPAY57 = "ENTPAY57";
            public const string ENTPAY58 = "ENTPAY58";
            public const string ENTPAY59 = "ENTPAY59";
            public const string ENTPAY60 = "ENTPAY60";
            public const string ENTPAY61 = "ENTPAY61";
            public const string ENTPAY62 = "ENTPAY62";
            public const string ENTPAY63 = "ENTPAY63";
            public const string ENTPAY64 = "ENTPAY64";
            public const string ENTPAY65 = "ENTPAY65";
            public const string ENTPAY66 = "ENTPAY66";
            public const string ENTPAY67 = "ENTPAY67";
            public const string ENTPAY68 = "ENTPAY68";
            public const string ENTPAY69 = "ENTPAY69";
            public const string ENTPAY70 = "ENTPAY70";
            public const string ENTPAY71 = "ENTPAY71";
            public const string ENTPAY72 = "ENTPAY72";
            public const string ENTPAY73 = "ENTPAY73";
            public const string ENTPAY74 = "ENTPAY74";
            public const string ENTPAY75 = "ENTPAY75";
            public const string ENTPAY76 = "ENTPAY76";
            public const string ENTPAY77 = "ENTPAY77";
            public const string ENTPAY78 = "ENTPAY78";
            public const string ENTPAY79 = "ENTPAY79";
            public const string ENTPAY80 = "ENTPAY80";
            public const string ENTPAY81 = "ENTPAY81";
            public const string ENTPAY82 = "ENTPAY82";
            public const string ENTPAY83 = "ENTPAY83";
            public const string ENTPAY84 = "ENTPAY84";
            public const string ENTPAY85 = "ENTPAY85";
            public const string ENTPAY86 = "ENTPAY86";
            public const string ENTPAY87 = "ENTPAY87";
            public const string ENTPAY88 = "ENTPAY88";
            public const string ENTPAY89 = "ENTPAY89";
            public const string ENTPAY90 = "ENTPAY90";
            public const string ENTPAY91 = "ENTPAY91";
            public const string ENTPAY92 = "ENTPAY92";
            public const string ENTPAY93 = "ENTPAY93";
            public const string ENTPAY94 = "ENTPAY94";
            public const string ENTPAY95 = "ENTPAY95";
            public const string ENTPAY96 = "ENTPAY96";
            public const string ENTPAY97 = "ENTPAY97";
            public const string ENTPAY98 = "ENTPAY98";
            public const string ENTPAY99 = "ENTPAY99";
            /// <summary>
            /// Ordinal text order and numeric order part ways from here. ENTPAY100 sorts before
            /// ENTPAY11, because at the eighth character '0' is less than '1', so key lists sorted
            /// as strings do not follow the numbers.
            /// </summary>
            public const string ENTPAY100 = "ENTPAY100";
            public const string ENTPAY101 = "ENTPAY101";
            public const string ENTPAY102 = "ENTPAY102";
            public const string ENTPAY103 = "ENTPAY103";
            public const string ENTPAY104 = "ENTPAY104";
            public const string ENTPAY105 = "ENTPAY105";
            public const string ENTPAY106 = "ENTPAY106";
            public const string ENTPAY107 = "ENTPAY107";
            public const string ENTPAY108 = "ENTPAY108";
            public const string ENTPAY109 = "ENTPAY109";
            public const string ENTPAY110 = "ENTPAY110";
            public const string ENTPAY111 = "ENTPAY111";
            public const string ENTPAY112 = "ENTPAY112";
            public const string ENTPAY113 = "ENTPAY113";
            public const string ENTPAY114 = "ENTPAY114";
            public const string ENTPAY115 = "ENTPAY115";
            public const string ENTPAY117 = "ENTPAY117";
            public const string ENTPAY118 = "ENTPAY118";
            public const string ENTPAY119 = "ENTPAY119";
            public const string ENTPAY120 = "ENTPAY120";
            /// <summary>
            /// ENTBUS runs from 01 to 07. ENTJUR01 is the only key in its family.
            /// </summary>
            public const string ENTBUS01 = "ENTBUS01";
            public const string ENTBUS02 = "ENTBUS02";
            public const string ENTBUS03 = "ENTBUS03";
            public const string ENTBUS04 = "ENTBUS04";
            public const string ENTBUS05 = "ENTBUS05";
            public const string ENTBUS06 = "ENTBUS06";
            public const string ENTBUS07 = "ENTBUS07";
            public const string ENTJUR01 = "ENTJUR01";
            /// <summary>
            /// ENTADMFEE keys run from 1 to 27 without padding. ENTADMFEE10 therefore sorts before
            /// ENTADMFEE2 as text, and a key built from a padded number such as 02 matches nothing
            /// here.
            /// </summary>
            public const string ENTADMFEE1 = "ENTADMFEE1";
            public const string ENTADMFEE2 = "ENTADMFEE2";
            public const string ENTADMFEE3 = "ENTADMFEE3";
            public const string ENTADMFEE4 = "ENTADMFEE4";
            public const string ENTADMFEE5 = "ENTADMFEE5";
            public const string ENTADMFEE6 = "ENTADMFEE6";
            public const string ENTADMFEE7 = "ENTADMFEE7";
            public const string ENTADMFEE8 = "ENTADMFEE8";
            public const string ENTADMFEE9 = "ENTADMFEE9";
            public const string ENTADMFEE10 = "ENTADMFEE10";
            public const string ENTADMFEE11 = "ENTADMFEE11";
            public const string ENTADMFEE12 = "ENTADMFEE12";
            public const string ENTADMFEE13 = "ENTADMFEE13";
            public const string ENTADMFEE14 = "ENTADMFEE14";
            public const string ENTADMFEE15 = "ENTADMFEE15";
            public const string ENTADMFEE16 = "ENTADMFEE16";
            public const string ENTADMFEE17 = "ENTADMFEE17";
            public const string ENTADMFEE18 = "ENTADMFEE18";
            public const string ENTADMFEE19 = "ENTADMFEE19";
            public const string ENTADMFEE20 = "ENTADMFEE20";
            public const string ENTADMFEE21 = "ENTADMFEE21";
            public const string ENTADMFEE22 = "ENTADMFEE22";
            public const string ENTADMFEE23 = "ENTADMFEE23";
            public const string ENTADMFEE24 = "ENTADMFEE24";
            public const string ENTADMFEE25 = "ENTADMFEE25";
            public const string ENTADMFEE26 = "ENTADMFEE26";
            public const string ENTADMFEE27 = "ENTADMFEE27";
            /// <summary>
            /// ENTBATCH keys run from 1 to 10, unpadded like ENTADMFEE.
            /// </summary>
            public const string ENTBATCH1 = "ENTBATCH1";
            public const string ENTBATCH2 = "ENTBATCH2";
            public const string ENTBATCH3 = "ENTBATCH3";
            public const string ENTBATCH4 = "ENTBATCH4";
            public const string ENTBATCH5 = "ENTBATCH5";
            public const string ENTBATCH6 = "ENTBATCH6";
            public const string ENTBATCH7 = "ENTBATCH7";
            public const string ENTBATCH8 = "ENTBATCH8";
            public const string ENTBATCH9 = "ENTBATCH9";
            public const string ENTBATCH10 = "ENTBATCH10";
            /// <summary>
            /// ENTPERMIT keys start at 00, not 01, and run to 28 padded to two digits. A loop
            /// counting from 1 would miss ENTPERMIT00.
            /// </summary>
            public const string ENTPERMIT00 = "ENTPERMIT00";
            public const string ENTPERMIT01 = "ENTPERMIT01";
            public const string ENTPERMIT02 = "ENTPERMIT02";
            public const string ENTPERMIT03 = "ENTPERMIT03";
            public const string ENTPERMIT04 = "ENTPERMIT04";
            public const string ENTPERMIT05 = "ENTPERMIT05";
            public const string ENTPERMIT06 = "ENTPERMIT06";
            public const string ENTPERMIT07 = "ENTPERMIT07";
            public const string ENTPERMIT08 = "ENTPERMIT08";
            public const string ENTPERMIT09 = "ENTPERMIT09";
            public const string ENTPERMIT10 = "ENTPERMIT10";
            public const string ENTPERMIT11 = "ENTPERMIT11";
            public const string ENTPERMIT12 = "ENTPERMIT12";
            public const string ENTPERMIT13 = "ENTPERMIT13";
            public const string ENTPERMIT14 = "ENTPERMIT14";
            public const string ENTPERMIT15 = "ENTPERMIT15";
            public const string ENTPERMIT16 = "ENTPERMIT16";
            public const string ENTPERMIT17 = "ENTPERMIT17";
            public const string ENTPERMIT18 = "ENTPERMIT18";
            public const string ENTPERMIT19 = "ENTPERMIT19";
            public const string ENTPERMIT20 = "ENTPERMIT20";
            public const string ENTPERMIT21 = "ENTPERMIT21";
            public const string ENTPERMIT22 = "ENTPERMIT22";
            public const string ENTPERMIT23 = "ENTPERMIT23";
            public const string ENTPERMIT24 = "ENTPERMIT24";
            public const string ENTPERMIT25 = "ENTPERMIT25";
            public const string ENTPERMIT26 = "ENTPERMIT26";
            public const string ENTPERMIT27 = "ENTPERMIT27";
            public const string ENTPERMIT28 = "ENTPERMIT28";
            /// <summary>
            /// ENTTRANS and ENTRFND both run from 01 to 07, padded to two digits.
            /// </summary>
            public const string ENTTRANS01 = "ENTTRANS01";
            public const string ENTTRANS02 = "ENTTRANS02";
            public const string ENTTRANS03 = "ENTTRANS03";
            public const string ENTTRANS04 = "ENTTRANS04";
            public const string ENTTRANS05 = "ENTTRANS05";
            public const string ENTTRANS06 = "ENTTRANS06";
            public const string ENTTRANS07 = "ENTTRANS07";
            public const string ENTRFND01 = "ENTRFND01";
            public const string ENTRFND02 = "ENTRFND02";
            public const string ENTRFND03 = "ENTRFND03";
            public const string ENTRFND04 = "ENTRFND04";
            public const string ENTRFND05 = "ENTRFND05";
            public const string ENTRFND06 = "ENTRFND06";
            public const string ENTRFND07 = "ENTRFND07";
            /// <summary>
            /// ENTGEN has only 02 and 03.
            /// </summary>
            public const string ENTGEN02 = "ENTGEN02";
            public const string ENTGEN03 = "ENTGEN03";
            /// <summary>
            /// ADHOC keys run from 01 to 11, padded to two digits.
            /// </summary>
            public const string ADHOC01 = "ADHOC01";
            public const string ADHOC02 = "ADHOC02";
            public const string ADHOC03 = "ADHOC03";
            public const string ADHOC04 = "ADHOC04";
            public const string ADHOC05 = "ADHOC05";
            public const string ADHOC06 = "ADHOC06";
            public const string ADHOC07 = "ADHOC07";
            public const string ADHOC08 = "ADHOC08";
            public const string ADHOC09 = "ADHOC09";
            public const string ADHOC10 = "ADHOC10";
            public const string ADHOC11 = "ADHOC11";
            /// <summary>
            /// PREPAID01 to PREPAID20 are message keys. Their text, such as PREPAID01, never equals
            /// the PRE-PAID value of PRE_PAID and PayType.PREPAID, which contains a hyphen.
            /// </summary>
            public const string PREPAID01 = "PREPAID01";
            public const string PREPAID02 = "PREPAID02";
            public const string PREPAID03 = "PREPAID03";
            public const string PREPAID04 = "PREPAID04";
            public const string PREPAID05 = "PREPAID05";
            public const string PREPAID06 = "PREPAID06";
            public const string PREPAID07 = "PREPAID07";
            public const string PREPAID08 = "PREPAID08";
            public const string PREPAID09 = "PREPAID09";
            public const string PREPAID10 = "PREPAID10";
            public const string PREPAID11 = "PREPAID11";
            public const string PREPAID12 = "PREPAID12";
            public const string PREPAID13 = "PREPAID13";
            public const string PREPAID14 = "PREPAID14";
            public const string PREPAID15 = "PREPAID15";
            public const string PREPAID16 = "PREPAID16";
            public const string PREPAID17 = "PREPAID17";
            public const string PREPAID18 = "PREPAID18";
            public const string PREPAID19 = "PREPAID19";
            public const string PREPAID20 = "PREPAID20";
            /// <summary>
            /// POSTPAY01 stands alone, and EMAIL has 01 and 02.
            /// </summary>
            public const string POSTPAY01 = "POSTPAY01";
            public const string EMAIL01 = "EMAIL01";
            public const string EMAIL02 = "EMAIL02";
            /// <summary>
            /// IRPAUDIT keys run from 01 to 17 without gaps.
            /// </summary>
            public const string IRPAUDIT01 = "IRPAUDIT01";
            public const string IRPAUDIT02 = "IRPAUDIT02";
            public const string IRPAUDIT03 = "IRPAUDIT03";
            public const string IRPAUDIT04 = "IRPAUDIT04";
            public const string IRPAUDIT05 = "IRPAUDIT05";
            public const string IRPAUDIT06 = "IRPAUDIT06";
            public const string IRPAUDIT07 = "IRPAUDIT07";
            public const string IRPAUDIT08 = "IRPAUDIT08";
            public const string IRPAUDIT09 = "IRPAUDIT09";
            public const string IRPAUDIT10 = "IRPAUDIT10";
            public const string IRPAUDIT11 = "IRPAUDIT11";
            public const string IRPAUDIT12 = "IRPAUDIT12";
            public const string IRPAUDIT13 = "IRPAUDIT13";
            public const string IRPAUDIT14 = "IRPAUDIT14";
            public const string IRPAUDIT15 = "IRPAUDIT15";
            public const string IRPAUDIT16 = "IRPAUDIT16";
            public const string IRPAUDIT17 = "IRPAUDIT17";
            /// <summary>
            /// GEN41 is the last const key in ErrorMessages.
            /// </summary>
            public const string GEN41 = "GEN41";
            /// <summary>
            /// From IRPFLT93 to the end of ErrorMessages the keys are static fields instead of
            /// const. They cannot be case labels in a switch, they are read at run time instead of
            /// being copied into callers, and any code can reassign them, unlike the const IRPFLT15
            /// declared earlier in the same class.
            /// </summary>
            public static string IRPFLT93 = "IRPFLT93";
            public static string IRPFLT94 = "IRPFLT94";
            public static string IRPFLT95 = "IRPFLT95";
            public static string IRPWEBP16 = "IRPWEBP16";
            /// <summary>
            /// ADMREP keys run from 01 to 13 and, like the IRPFLT9x keys just above, are static and
            /// writable.
            /// </summary>
            public static string ADMREP01 = "ADMREP01";
            public static string ADMREP02 = "ADMREP02";
            public static string ADMREP03 = "ADMREP03";
            public static string ADMREP04 = "ADMREP04";
            public static string ADMREP05 = "ADMREP05";
            public static string ADMREP06 = "ADMREP06";
            public static string ADMREP07 = "ADMREP07";
            public static string ADMREP08 = "ADMREP08";
            public static string ADMREP09 = "ADMREP09";
            public static string ADMREP10 = "ADMREP10";
            public static string ADMREP11 = "ADMREP11";
            public static string ADMREP12 = "ADMREP12";
            public static string ADMREP13 = "ADMREP13";

        }
        /// <summary>
        /// Cover-sheet document codes are kept three ways: PkgDocDict maps each code to a package
        /// name, DocumentType holds the codes, and PackageName holds the names under the same
        /// member names.
        /// </summary>
        public static class CoverSheet {
            /// <summary>
            /// The 37 entries pair each DocumentType code with the PackageName value of the same
            /// member name. They are literals, not references to those constants, so editing a
            /// constant leaves this dictionary unchanged. A new Dictionary is built on every read.
            /// Keys are unique, but values are not, since NEW ACCOUNT and NEW FLEET each appear
            /// twice, so a name cannot be mapped back to a single code.
            /// </summary>
            public static Dictionary<string, string> PkgDocDict { get { return new Dictionary<string, string>() { { "MFAAC", "NEW ACCOUNT" }, { "MFADC", "ADD DECALS" }, { "MFAFL", "NEW FLEET" }, { "MFAUD", "AUDIT" }, { "MFCHF", "CHANGE FLEET" }, { "MFCHG", "CHANGE ACCOUNT" }, { "MFCOR", "IFTA CORRESPONDCE" }, { "MFDUL", "DUP LICENSE" }, { "MFREN", "RENEWAL" }, { "MFTAX", "TAX RETURNS" }, { "MFTRP", "IFTA TRIP PERMIT" }, { "MIAAC", "NEW ACCOUNT" }, { "MIAFF", "FLT TO FLT TRANSFER" }, { "MIAFL", "NEW FLEET" }, { "MIAJU", "ADD JURISDICTION" }, { "MIAUD", "IRP AUDIT" }, { "MIAVE", "ADD VEHICLE" }, { "MIAXV", "ADD VEHICLE W/ TRANS" }, { "MICFF", "CHANGE CARRIER TYPE" }, { "MICFN", "CHANGE DBA NAME" }, { "MICMB", "COMBINED VEHICLE" }, { "MICOR", "IRP CORRESPONDCE" }, { "MICVF", "CHANGE VEH - FEES" }, { "MICVN", "CHANGE VEH- NO-FEE" }, { "MICWT", "WEIGHT GRP CHANGE" }, { "MIDEV", "DELETE EQUIPMENT" }, { "MIEOD", "ERROR CORR DO" }, { "MIEOU", "ERROR CORR UNDO" }, { "MIRCC", "REPLACE CAB CARD" }, { "MIREI", "REINSTATEMENT" }, { "MIRTG", "REPLACE PLATE" }, { "MIRWC", "RENEW FLEET" }, { "MISFN", "BUSINESS NAME CHANGE" }, { "MISHP", "SECOND HALF PAYMENT" }, { "MITRP", "IRP TRIP PERMIT" }, { "MIVCV", "VIN CORRECTION" }, { "MIVRE", "VEH REINSTATEMENT" } }; } }
            /// <summary>
            /// Every code is five upper-case letters. The 11 codes in this first block begin with
            /// MF, and the 26 in the second block begin with MI.
            /// </summary>
            public static class DocumentType {
                public const string FNewAccount = "MFAAC";
                public const string AddDecals = "MFADC";
                public const string FNewFleet = "MFAFL";
                public const string Audit = "MFAUD";
                public const string ChangeFleet = "MFCHF";
                public const string ChangeAccount = "MFCHG";
                public const string IftaCorrespondce = "MFCOR";
                public const string DupLicense = "MFDUL";
                public const string Renewal = "MFREN";
                public const string TaxReturns = "MFTAX";
                public const string IftaTripPermit = "MFTRP";

                /// <summary>
                /// INewAccount and INewFleet differ from FNewAccount and FNewFleet only in the
                /// second letter of their codes, MI against MF, while their package names are
                /// identical.
                /// </summary>
                public const string INewAccount = "MIAAC";
                public const string FltToFltTransfer = "MIAFF";
                public const string INewFleet = "MIAFL";
                public const string AddJurisdiction = "MIAJU";
                public const string IrpAudit = "MIAUD";
                public const string AddVehicle = "MIAVE";
                public const string AddVehicleWithTrans = "MIAXV";
                public const string ChangeCarrierType = "MICFF";
                public const string ChangeDBAName = "MICFN";
                public const string CombinedVehicle = "MICMB";
                public const string IrpCorrespondce = "MICOR";
                public const string ChangeVehFees = "MICVF";
                public const string ChangeVehNoFee = "MICVN";
                public const string WeightGrpChange = "MICWT";
                public const string DeleteEquipment = "MIDEV";
                public const string ErrorCorrDo = "MIEOD";
                public const string ErrorCorrUndo = "MIEOU";
                public const string ReplaceCabCard = "MIRCC";
                public const string Reinstatement = "MIREI";
                public const string ReplacePlate = "MIRTG";
                public const string RenewFleet = "MIRWC";
                public const string BusinessNameChange = "MISFN";
                public const string SecondHalfPayment = "MISHP";
                public const string IrpTripPermit = "MITRP";
                public const string VinCorrection = "MIVCV";
                public const string VehReinstatement = "MIVRE";
                
                
            }
            /// <summary>
            /// Package names under the same member names as DocumentType. Several contain spaces,
            /// hyphens or a slash, such as ADD VEHICLE W/ TRANS, so they need escaping or quoting
            /// wherever they are used as file names or URL parts.
            /// </summary>
            public static class PackageName {
                public const string FNewAccount = "NEW ACCOUNT";
                public const string AddDecals = "ADD DECALS";
                public const string FNewFleet = "NEW FLEET";
                public const string Audit = "AUDIT";
                public const string ChangeFleet = "CHANGE FLEET";
                public const string ChangeAccount = "CHANGE ACCOUNT";
                public const string IftaCorrespondce = "IFTA CORRESPONDCE";
                public const string DupLicense = "DUP LICENSE";
                public const string Renewal = "RENEWAL";
                public const string TaxReturns = "TAX RETURNS";
                public const string IftaTripPermit = "IFTA TRIP PERMIT";

                /// <summary>
                /// INewAccount and FNewAccount hold the same text, as do INewFleet and FNewFleet. A
                /// package name alone cannot tell which of the two document types produced it.
                /// </summary>
                public const string INewAccount = "NEW ACCOUNT";
                public const string FltToFltTransfer = "FLT TO FLT TRANSFER";
                public const string INewFleet = "NEW FLEET";
                public const string AddJurisdiction = "ADD JURISDICTION";
                public const string IrpAudit = "IRP AUDIT";
                public const string AddVehicle = "ADD VEHICLE";
                public const string AddVehicleWithTrans = "ADD VEHICLE W/ TRANS";
                public const string ChangeCarrierType = "CHANGE CARRIER TYPE";
                public const string ChangeDBAName = "CHANGE DBA NAME";
                public const string CombinedVehicle = "COMBINED VEHICLE";
                public const string IrpCorrespondce = "IRP CORRESPONDCE";
                /// <summary>
                /// ChangeVehFees and ChangeVehNoFee space their hyphens differently, CHANGE VEH -
                /// FEES against CHANGE VEH- NO-FEE. Exact comparisons only succeed with text taken
                /// from these constants or from PkgDocDict, which repeats the same spacing.
                /// </summary>
                public const string ChangeVehFees = "CHANGE VEH - FEES";
                public const string ChangeVehNoFee = "CHANGE VEH- NO-FEE";
                public const string WeightGrpChange = "WEIGHT GRP CHANGE";
                public const string DeleteEquipment = "DELETE EQUIPMENT";
                public const string ErrorCorrDo = "ERROR CORR DO";
                public const string ErrorCorrUndo = "ERROR CORR UNDO";
                public const string ReplaceCabCard = "REPLACE CAB CARD";
                public const string Reinstatement = "REINSTATEMENT";
                public const string ReplacePlate = "REPLACE PLATE";
                public const string RenewFleet = "RENEW FLEET";
                public const string BusinessNameChange = "BUSINESS NAME CHANGE";
                public const string SecondHalfPayment = "SECOND HALF PAYMENT";
                public const string IrpTripPermit = "IRP TRIP PERMIT";
                public const string VinCorrection = "VIN CORRECTION";
                public const string VehReinstatement = "VEH REINSTATEMENT";

            }
        }
        /// <summary>
        /// Bulk-permit status codes with a lookup that turns a code into a labelled display string.
        /// </summary>
        public static class BulkPermitStatus {
            /// <summary>
            /// The five codes are single distinct letters, O, I, P, C and L, which also serve as
            /// the dictionary keys below.
            /// </summary>
            public const string OPEN = "O";
            public const string INVOICED = "I";
            public const string PAID = "P";
            public const string CLOSED = "C";
            public const string LOCKED = "L";
            /// <summary>
            /// The dictionary is private and readonly, so only the static constructor fills it, and
            /// the codes and labels are fixed once the type is initialised.
            /// </summary>
            static readonly Dictionary<string, string> BulkPermitStatusList;
            /// <summary>
            /// Runs once, before the first use of BulkPermitStatus. Adding a code that duplicates
            /// an existing key would throw ArgumentException here, surfacing as
            /// TypeInitializationException on first access and making the whole class unusable.
            /// </summary>
            static BulkPermitStatus() {
                BulkPermitStatusList = new Dictionary<string, string>();
                BulkPermitStatusList.Add(OPEN, "OPEN");
                BulkPermitStatusList.Add(PAID, "PAID");
                BulkPermitStatusList.Add(CLOSED, "CLOSED");
                BulkPermitStatusList.Add(LOCKED, "LOCKED");
                BulkPermitStatusList.Add(INVOICED, "INVOICED");
            }
            /// <summary>
            /// Formats a status as the code, a spaced hyphen, then its label: O gives "O - OPEN"
            /// and L gives "L - LOCKED". Lookup is ordinal and case-sensitive, so o or an unknown
            /// code gives string.Empty. A null status throws ArgumentNullException from
            /// TryGetValue.
            /// </summary>
            public static String GetDisplayValue(String status) {
                String value;
                if (BulkPermitStatusList.TryGetValue(status, out value))
                    return status + " - " + value;
                // An unknown code yields an empty string rather than an exception, so callers
                // cannot tell an unrecognised code from a missing value by the result alone.
                return string.Empty;
            }
        }

        /// <summary>
        /// Business-day status codes, O, C and P, with their labels.
        /// </summary>
        public static class BusDayStatusInd {
            public const string OPEN = "O";
            public const string CLOSE = "C";
            public const string PROCESS = "P";
            static readonly Dictionary<string, string> BusDayStatusIndList;
            /// <summary>
            /// Fills the label map once, before first use. The labels are the words OPEN, CLOSE and
            /// PROCESS, matching the constant names.
            /// </summary>
            static BusDayStatusInd() {
                BusDayStatusIndList = new Dictionary<string, string>();
                BusDayStatusIndList.Add(OPEN, "OPEN");
                BusDayStatusIndList.Add(CLOSE, "CLOSE");
                BusDayStatusIndList.Add(PROCESS, "PROCESS");
            }

            /// <summary>
            /// Returns the single shared instance, not a copy. A caller that adds or removes
            /// entries changes the map seen by every later caller in the process, unlike UserType,
            /// which builds a new dictionary on each read.
            /// </summary>
            public static Dictionary<string, string> GetBusDayStatusInd { get { return BusDayStatusIndList; } }
            
        }

        /// <summary>
        /// Payment-type codes. Every CAD_ member's value starts with C and every USD_ member's
        /// value starts with U. The first twenty are const five-letter codes.
        /// </summary>
        public static class PayType {
            public const string USD_CASH = "UICSH";
            public const string CAD_CASH = "CICSH";
            public const string USD_CHEQUE = "UICHQ";
            public const string CAD_CHEQUE = "CICHQ";
            public const string CAD_CREDIT_CARD = "CICRD";
            public const string USD_CREDIT_CARD = "UICRD";
            public const string CAD_IRP_STORE_CREDIT = "CIISC";
            public const string USD_IRP_STORE_CREDIT = "UIISC";
            public const string CAD_OO_STORE_CREDIT = "CIOSC";
            public const string USD_OO_STORE_CREDIT = "UIOSC";
            public const string CAD_IRP_PREPAID="CIIPR";
            public const string CAD_OO_PREPAID="CIOPR";
            public const string USD_IRP_PREPAID="UIIPR";
            public const string USD_OO_PREPAID="UIOPR";
            public const string CAD_DEBIT_CARD = "CIDEC";
            public const string USD_DEBIT_CARD = "UIDEC";
            public const string CAD_CERTIFIED_FUND = "CICEF";
            public const string USD_CERTIFIED_FUND = "UICEF";
            public const string CAD_EFT = "CIEFT";
            public const string USD_EFT = "UIEFT";
            /// <summary>
            /// From PREPAID onward the members are static and writable, and the card-brand codes
            /// vary in length from three to five letters. PREPAID is the text PRE-PAID, not a code
            /// in the five-letter pattern.
            /// </summary>
            public static string PREPAID = "PRE-PAID";
            public static string CAD_CREDIT_CARD_AMEX = "CAMEX";
            public static string CAD_CREDIT_CARD_MASTER_CARD = "CMC";
            public static string CAD_CREDIT_CARD_VISA = "CVISA";
            public static string USD_CREDIT_CARD_AMEX = "UAMEX";
            public static string USD_CREDIT_CARD_MASTER_CARD = "UMC";
            public static string USD_CREDIT_CARD_VISA = "UVISA";
        }
        /// <summary>
        /// Single-letter language preferences, E and F, the same letters as LanguageCode.English
        /// and French. These are static while LanguageCode's are const, so only LanguageCode's can
        /// serve as switch case labels.
        /// </summary>
        public static class LanguagePreferences {
            public static string ENGLISH = "E";
            public static string FRENCH = "F";
        }
        /// <summary>
        /// Two-letter upper-case culture preferences, EN and FR, distinct from the one-letter
        /// language codes, so each must be compared against its own set.
        /// </summary>
        public static class CulturePreferences {
            public static string ENGLISH = "EN";
            public static string FRENCH = "FR";
        }
        /// <summary>
        /// Payment status indicators are three upper-case letters each; CANCEL holds CAN and
        /// Deleted holds DEL. AVIALABLE is the field name as declared, and code must refer to it by
        /// that spelling.
        /// </summary>
        public static class paymentStatusInd {
            public static string AVIALABLE = "AVL";
            public static string PENDING = "PND";
            public static string Consumed = "CON";
            public static string Deleted = "DEL";
            public static string CANCEL = "CAN";
        }
        /// <summary>
        /// Change-amount outcomes: C for account credit, R for refund, N for none and P for
        /// prepaid. All four are single letters reused by unrelated code sets, for example P as
        /// BulkPermitStatus.PAID.
        /// </summary>
        public static class changeAmtStatus {
            public static string ACCOUNT_CREDIT = "C";
            public static string REFUND = "R";
            public static string NONE = "N";
            public static string PREPAID = "P";
        }
        /// <summary>
        /// Cart lookup outcomes, each value equal to its field name. As static fields they cannot
        /// be case labels in a switch.
        /// </summary>
        public static class CartStatusTemp {
            public static string OPEN_CART_WITH_SAME_CAN_FOUND = "OPEN_CART_WITH_SAME_CAN_FOUND";
            public static string NO_OPEN_CART_FOUND = "NO_OPEN_CART_FOUND";
            public static string OPEN_CART_FOUND = "OPEN_CART_FOUND";
            public static string OPEN_CART_WITH_DIFF_CAN_FOUND = "OPEN_CART_WITH_DIFF_CAN_FOUND";
        }
        /// <summary>
        /// Two one-letter indicators, C and R, for the RinCvorInd choice.
        /// </summary>
        public static class RinCvorInd {
            public static string CVOR = "C";
            public static string PARENTRIN = "R";
        }
           
        /// <summary>
        /// CountryCode is a non-static class with only const members. It can be instantiated, but
        /// an instance carries nothing, so members are reached through the type name. CA and US are
        /// the ISO 3166 two-letter country codes.
        /// </summary>
        public class CountryCode {
            public const string Canada = "CA";
            public const string US = "US";
        }
        /// <summary>
        /// OperationModeInd holds U for update and R for report.
        /// </summary>
        public class OperationModeInd {
            public const string Update = "U";
            public const string Report = "R";
        }

        /// <summary>
        /// Transaction identifiers, each value equal to its name and listed out of numeric order,
        /// for example 59 before 01.
        /// </summary>
        public class IMSTransactions {
            public const string VRSX59 = "VRSX59";
            public const string VRSX01 = "VRSX01";
            public const string VRSX17 = "VRSX17";
            public const string VRSX50 = "VRSX50";
            public const string VRSX66 = "VRSX66";
            public const string VRSX80 = "VRSX80";
            public const string VRSX13 = "VRSX13";
            public const string VRSR56 = "VRSR56";

        }
        /// <summary>
        /// Jurisdistion.Ontario holds ON, the same text as the static BASEJURIS. Jurisdistion is
        /// the type name as declared.
        /// </summary>
        public class Jurisdistion {
            public const string Ontario = "ON";
        }


        /// <summary>
        /// Map-key names, each value equal to its field name. WITH_AMT_CAD and WITH_AMT_USD
        /// duplicate the top-level constants of the same name and text. FLAOTAMT_USD and
        /// FLAOTAMT_CAD must be used as spelled, since the value repeats the field name.
        /// </summary>
        public class WelvidexMapKeys {
            public const string ASSIGNED_TAB = "ASSIGNED_TAB";
            public const string UNASSIGNED_TAB = "UNASSIGNED_TAB";
            public const string MV_CASH_DR="MV_CASH_DR";
            public const string CD_LOCATION = "CD_LOCATION";
            public const string MV_CD_RECON="MV_CD_RECON";
            public const string CHECK_DETAILS = "CHECK_DETAILS";
            public const string CURRENTBALANCE_CAD = "CURRENTBALANCE_CAD";
            public const string CURRENTBALANCE_USD="CURRENTBALANCE_USD";
            public const string MV_BUSINESS_DAY="MV_BUSINESS_DAY";
            public const string MIN_REQUIRED_FLOAT_CAD="MIN_REQUIRED_FLOAT_CAD";
            public const string MIN_REQUIRED_FLOAT_USD = "MIN_REQUIRED_FLOAT_USD";
            public const string MV_CD_RECON_PAY_TYPE="MV_CD_RECON_PAY_TYPE";
            public const string WITH_AMT_CAD="WITH_AMT_CAD";
            public const string WITH_AMT_USD="WITH_AMT_USD";
            public const string FLAOTAMT_USD="FLAOTAMT_USD";
            public const string FLAOTAMT_CAD="FLAOTAMT_CAD";
            public const string CASH_DRAWER_TRANS_GRAND_TOTAL="CASH_DRAWER_TRANS_GRAND_TOTAL";
            public const string CASH_DRAWER_TRANS_VOS_BY_DATE="CASH_DRAWER_TRANS_VOS_BY_DATE";
            public const string DENOMINATIONS_USD="DENOMINATIONS_USD";
            public const string DENOMINATIONS_CAD="DENOMINATIONS_CAD";
            public const string RECONCILE_CASH_DRAWER_VO="RECONCILE_CASH_DRAWER_VO";
            public const string COMMENT_LIST="COMMENT_LIST";
            public const string MV_CART="MV_CART";
            public const string ENTINVOICEDTOS="ENTINVOICEDTOS";
            public const string INVOICEVOS="INVOICEVOS";
            public const string MV_CUST_INDIVIDUAL="MV_CUST_INDIVIDUAL";
            public const string MV_CUST_ORG="MV_CUST_ORG";
            public const string EntClient="EntClient";
            public const string MV_CUST_CR_ESCROW="MV_CUST_CR_ESCROW";
            public const string RECONCILEVOLIST="RECONCILEVOLIST";
            public const string MV_DEPOSIT="MV_DEPOSIT";
            public const string MV_DEPOSIT_PAY_TYPE_DTOS="MV_DEPOSIT_PAY_TYPE_DTOS";
            public const string MV_CUST_PRE_PAID="MV_CUST_PRE_PAID";
            public const string STATUS = "STATUS";
            public const string CASH_DRAWER_LIST = "CASH_DRAWER_LIST";
        }
        /// <summary>
        /// Document-type codes of two to five characters. Certificates is const and every other
        /// member is a static field. Form1 to Form4 hold mixed-case text equal to their names,
        /// unlike the upper-case codes around them, so case-sensitive comparison matters.
        /// </summary>
        public class DocumentTypes {
            public static string PlaceOfBusinessQues = "PBQUE";
            public static string BusinessRegistration = "BSREG";
            public static string LetterOfAuthorization = "LAUTH";
            public static string EstimatedDistanceDeclaration = "EDDEC";
            public static string InitialRegDistanceDeclaration = "IDDEC";
            public static string LetterOfAuthPlateVeh = "LAPV";
            public static string BillofSale = "BOSL";
            public static string LeaseAgreement = "LSAGR";
            public static string LetterofRelease = "LRELS";
            public static string OriginalPowerOfAtony = "OPOAT";
            public static string OriginalVehPortionOwnerShip = "OVPOS";
            public static string OriginalPlatePortionOwnership = "OPPOS";
            public static string OriginalOwnerShip = "OOSP";
            public static string OriginalSaftyStandrdCertificate = "OSSCF";
            public static string EmissionTest = "EMTST";
            public static string OriginalNVIS = "ONVIS";
            public static string OriginalOutOfProvince = "OOPRV";
            public static string OriginalTitle = "OTLE";
            public static string OrignalCertfOrigin = "OCFO";
            public static string OutOfProvinceCountyLetter = "OPCNL";
            public static string OriginalStrucIntigrity = "OSTIN";
            public static string Srlv6 = "SRLV6";
            public static string OriginalWeightSlip = "OWGTS";
            public static string OriginalCaCustform1 = "OCSTF";
            public static string IRPPlates = "IRPPL";
            public static string PoliceReport = "PLCRP";
            public static string PoliceRepotSeizedPlates = "PRSZP";
            public static string SwornStatFamilyGift = "STFMG";
            public static string SwornStatTransfrUsedVeh = "STRNU";
            public static string AddendumSwornStat = "ADENS";
            public static string B3B15CustomsForm = "B3CSF";
            public static string OriginalLetterOfPayment = "OLPA";
            public static string VehiclePortionofPermit = "VPOP";
            public static string SwornAffidavit = "SA";
            public static string SupportingDocumentation = "SD";
            public static string OriginalLetPaymentOfPaymentAuth = "LOPA";
            public static string Other = "OTHER";
            public static string LoadApplication = "LA";
            public const string Certificates = "CRTF";
            public static string Form1 = "Form1";
            public static string Form2 = "Form2";
            public static string Form3 = "Form3";
            public static string Form4 = "Form4";
            public static string NationalSafetyCertificate = "NSC";
            public static string OOAccountApplicationform = "OOAAF";
            public static string Permitapplicationform = "PAF";
            public static string PrePaidAccount = "PPACC";
            public static string ServiceProviderAuthorization = "SPAUT";
            public static string UserAccount = "UACC";
        }

        /// <summary>
        /// Credential document type codes of three or four characters. MV1 and MV2 repeat their
        /// field names, while CABCARD maps to CAB.
        /// </summary>
        public static class CredentialDocumentTypes {
            public static string CABCARD = "CAB";
            public static string STICKER = "STKR";
            public static string VEHICLE_PERMIT = "PMT";
            public static string MV1 = "MV1";
            public static string MV2 = "MV2";
            public static string SHIPPING = "SHIP";
        }
        /// <summary>
        /// File extensions, each with a leading dot and in lower case. Path.GetExtension also
        /// returns the dot but keeps the file's own casing, so a .PDF file does not equal PDF under
        /// default ordinal comparison unless the extension is lower-cased or compared ignoring
        /// case.
        /// </summary>
        public class CredentialFileSuffix {
            public static string PDF = ".pdf";
            public static string RPT = ".rpt";
            public static string TEXT = ".txt";
            public static string XML = ".xml";
            public static string JPG = ".jpg";
            public static string JPEG = ".jpeg";
            public static string PNG = ".png";
            public static string GIF = ".gif";
            public static string BMP = ".bmp";
            public static string XLS = ".xls";
            public static string DOC = ".doc";
            public static string DOCX = ".docx";
            public static string CSV = ".csv";
        }
        /// <summary>
        /// Refund statuses are three-letter codes. PAID holds PYD, not PAI, and PENDING holds PEN,
        /// which also appears as PANELTY_FEES.
        /// </summary>
        public static class RefundStatus {
            public static string PENDING = "PEN";
            public static string APPROVED = "APP";
            public static string DENIED = "DEN";
            public static string PAID = "PYD";
        }
        /// <summary>
        /// Minimum postal-code lengths: 6 for Canada and 5 for the United States. They are static
        /// ints, not const, so any code can change them for the whole process.
        /// </summary>
        public static class ZipCodeMinLength {
            public static int minCAZip = 6;
            public static int minUSZip = 5;
        }
        /// <summary>
        /// Request-type texts with embedded spaces, such as STORED CREDIT. They must be matched
        /// exactly, including the single space between words.
        /// </summary>
        public static class RMSRequestTypes {
            public static string SINGLE_TRANSACTION = "SINGLE TRANSACTION";
            public static string SUPPLEMENT = "SUPPLEMENT";
            public static string DEPOSIT = "DEPOSIT";
            public static string STORED_CREDIT = "STORED CREDIT";
            public static string REFUND = "REFUND";
            public static string AUDIT = "AUDIT";
        }
        /// <summary>
        /// Fixed socket endpoints for a plain and a TLS connection on the local machine, differing
        /// in scheme and port. Being static fields, they can be reassigned at run time to point
        /// elsewhere.
        /// </summary>
        public static class WebSocket {
            public static string WebSocketHTTPURL = "ws://localhost:86/welvidex";
            public static string WebSocketHTTPSURL = "wss://localhost:449/welvidex";
            /// <summary>
            /// Request-type names with mixed casing: dms, credential and payment are lower case,
            /// while Purchase, Cancel and CloseBatch start with capitals. Any receiver doing
            /// ordinal comparison needs the exact text.
            /// </summary>
            public static class WebSocketRequestType {
                public static string DMS = "dms";
                public static string Credential = "credential";
                public static string IrpCredential = "irpcredential";
                public static string PRMTCredential = "prmtcredential";
                public static string Payment = "payment";
                public static string POSPAID = "pospaid";
                public static string Purchase = "Purchase";
                public static string Cancel = "Cancel";
                public static string StatusCheck = "StatusCheck";
                public static string CloseBatch = "CloseBatch";
                public static string ReprintReceipt = "ReprintReceipt";

            }
        }

        /// <summary>
        /// Refund transaction types with codes of two or three letters. REFUND holds REF, the same
        /// text as EscrowReasonCodes.REFUND.
        /// </summary>
        public static class RefundTransType {
            public static string DeleteVehicle = "DEV";
            public static string OverPayment = "OP";
            public static string ErrorCorrection = "EC";
            public static string StoredCreditToRefund = "SC";
            public static string PrePaidToRefund = "PP";

            public static string CANCEL_PERMIT = "CPT";
            public static string AUDIT = "AD";
            public static string REFUND = "REF";
        }
        /// <summary>
        /// Escrow reason codes with a label map.
        /// </summary>
        public static class EscrowReasonCodes {
            /// <summary>
            /// The map has eight entries whose keys are exactly the eight code values declared
            /// below. Its values are literals, so a renamed code leaves its label under the old
            /// key. A new Dictionary is built on every read, and lookups are case-sensitive, so
            /// ccan finds nothing.
            /// </summary>
            public static Dictionary<string,string> EscrowReasonCodesDesc { get { return new Dictionary<string, String>() { { "CCAN", "Card Cancel" }, { "PADEP", "Pre-Paid" }, { "PACOL", "Over Payment" }, { "PACON", "Used in Transaction" }, { "REF", "Refund" }, { "PACLN", "Payment Cancel" }, { "CCANR", "Card Cancel Reverse" }, { "PACOC", "Consumed" } }; } }
            public static string CARD_CANCEL = "CCAN";
            public static string PAYMENT_DEPOSIT = "PADEP";
            public static string PAYMENT_COLLECTION = "PACOL";
            public static string PAYMENT_COLLECTION_CONSUME = "PACOC";
            public static string PAYMENT_CONSUME = "PACON";
            public static string REFUND = "REF";
            public static string PAYMENT_CANCEL = "PACLN";
            public static string CARD_CANCEL_REVERSE = "CCANR";
        }

        /// <summary>
        /// Web-processing keys: PRIORITY is WPPRIOR and STATUS is WPSTAT.
        /// </summary>
        public static class WebProcessing {
            public static string PRIORITY = "WPPRIOR";
            public static string STATUS = "WPSTAT";
        }

        /// <summary>
        /// One-letter web-summary ledger report codes. Each field name matches a field in
        /// WebSummaryLedgerReportNames, which holds that report's title.
        /// </summary>
        public static class WebSummaryLedgerReportCodes {
            public static string SUCCESSFULLY_PAID_WEBSUMMARY = "P";
            public static string PENDING_POST_WEBSUMMARY = "U";
            public static string UNPAID_WEBSUMMARY = "R";
        }

        /// <summary>
        /// Report titles paired by field name with WebSummaryLedgerReportCodes, so a code can be
        /// turned into its title by using the same field name in both classes.
        /// </summary>
        public static class WebSummaryLedgerReportNames {
            public static string SUCCESSFULLY_PAID_WEBSUMMARY = "WEB SUMMARY SUCCESSFULLY PAID REPORT";
            public static string PENDING_POST_WEBSUMMARY = "WEB SUMMARY PENDING POST PAYMENT REPORT";
            public static string UNPAID_WEBSUMMARY = "WEB SUMMARY UNPAID REPORT";
        }

        /// <summary>
        /// Page paths starting with '~/' are relative to the application root and must be resolved,
        /// for example with ResolveUrl or Server.MapPath, before a browser or the file system can
        /// use them.
        /// </summary>
        public static class Urls {
            public const string PAGECONTROLLER_FORM = "~/PageController.aspx";
            public const string IRPENTERPRISEPAGE = "~/Enterprise.aspx";
            public const string IFTAENTERPRISEPAGE = "~/Ifta/IftaEnterprise.aspx";
            public const string ENTERPRISE_CLIENT_SEARCH_FORM = "~/Enterprise/Client/ClientSearchPage.aspx";
            public const string CLIENT_INQUIRY = "~/Enterprise/Client/CustomerInquiry.aspx";
            public const string BATCH_INQUIRY = "~/IFTA/BatchProcesses/OnlineBatchProcessInquiry.aspx";
            public const string ESCROW_INQUIRY = "~/Enterprise/payment/Escrow_Inquiry.aspx";
            public const string ENTERPRISE_SEARCH_PAYMENT = "~/Enterprise/Payment/PaymentSearch.aspx";
            public const string ADMINISTRATIVE_FEE_FORM = "~/Enterprise/AdministrativeFunction/Administrative_Fee_Form.aspx";
            public const string UPDATEJURISDICTION = "~/Enterprise/UpdateJurisInfo/UpdateJurisdiction.aspx";
            public const string JURISDICTIONINQUIRYDETAILS = "~/Enterprise/UpdateJurisInfo/JurisdictionInquiryDetails.aspx";
            public const string CHANGEPASSWORD = "~/Enterprise/Login/ChangePassword.aspx";
            public const string LOGIN = "~/Login.aspx";
            public const string PAYMENT_COLLECTION_FORM = "~/Enterprise/Payment/PaymentCollection.aspx";
            public const string POST_PAYMENT = "~/PostPayment.aspx";
            public const string ENTERPRISE_DEFAULT = "~/Default.aspx";
            public const string POST_PAYMENT_SEARCH = "~/Enterprise/payment/PostPaymentSearch.aspx";
            public const string ESCROW_DEPOSIT = "~/enterprise/payment/Escrow_Deposit.aspx";
            public const string INVENTORY_INQUIRY = "~/Enterprise/InvenotryManagement/InventoryInquiry.aspx";
            public const string LetterOfIntent = "~/Enterprise/Report/LetterOfIntent.aspx";
            public const string INVENTORY_UPDATE = "~/Enterprise/InvenotryManagement/InventoryAddUpdate.aspx";
            public const string REFUND_APPROVAL = "~/Enterprise/Refund/RefundApproval.aspx";
            public const string ESCROW_FUND_TRANSFER = "~/enterprise/payment/Escrow_Fund_Transfer.aspx";
            public const string ESCROW_REPORT = "~/enterprise/payment/Escrow_Report.aspx";
            public const string CANCEL_PREPAYMENT = "~/enterprise/payment/CancelPrepayment.aspx";
            public const string TRANSACTIONINQUIRY = "~/Enterprise/TransactionTracking/SearchTransaction.aspx";
            public const string UPDATE_CUSTOMER_NUMBER = "~/Enterprise/Client/UpdateCustomerNumber.aspx";
            public const string MERGE_CUSTOMER = "~/Enterprise/Client/CustomerMerge.aspx";
            /// <summary>
            /// IFTA_TRIP_PERMIT, IRP_TRIP_PERMIT and HUNTER_PERMIT all point to the same search
            /// page, and the three _REPRINT keys share another. Changing one path does not change
            /// its siblings.
            /// </summary>
            public const string IFTA_TRIP_PERMIT = "~/Enterprise/Permit/PermitSearchPage.aspx";
            public const string IRP_TRIP_PERMIT = "~/Enterprise/Permit/PermitSearchPage.aspx";
            public const string HUNTER_PERMIT = "~/Enterprise/Permit/PermitSearchPage.aspx";
            public const string PERMIT_COUNT_REPORT = "~/Enterprise/Permit/PermitCountReportSeachPage.aspx";
            public const string IFTA_TRIP_PERMIT_REPRINT = "~/Enterprise/Permit/PermitReprintSearchPage.aspx";
            public const string IRP_TRIP_PERMIT_REPRINT = "~/Enterprise/Permit/PermitReprintSearchPage.aspx";
            public const string HUNTER_PERMIT_REPRINT = "~/Enterprise/Permit/PermitReprintSearchPage.aspx";
            public const string PERMIT_DETAILS = "~/Permit/PermitDetailsPage.aspx";
            public const string USER_ACTIVITY = "~/Enterprise/UserActivityLog/UserActivityLogSummary.aspx";
            public const string PAYMENT_INQUIRY = "~/Enterprise/payment/PaymentInquiry.aspx";
            public const string START_PHOENIX_PAYMENT = "~/Enterprise/payment/StartPhoenixPayment.aspx";
            public const string PERMIT_INQUIRY = "~/Enterprise/Permit/EntPermitInquiry.aspx";
            public const string SELECT_CUSTOMER = "~/Enterprise/Client/SelectClient.aspx";
            /// <summary>
            /// AD_HOC's path contains a space, so it must be URL-encoded, as %20, when written into
            /// a link or a redirect location.
            /// </summary>
            public const string AD_HOC = "~/Enterprise/Ad Hoc/AdHoc.aspx";
            public const string REFUND_INQUIRY = "~/Enterprise/Refund/RefundInquiry.aspx";
            public const string WIP_PERMIT_SEARCH = "~/Enterprise/Permit/PermitWIPSearch.aspx";
            public const string CANCEL_PERMIT_PAYMENT = "~/Enterprise/Permit/CancelPaymentSearch.aspx";
            public const string IRP_MAIN = "~/Main.aspx";
            /// <summary>
            /// Several entries name schema files rather than pages. DEPOSIT_INFO,
            /// USER_ACTIVITY_ENT, SUMMARY_INDIVIDUAL_USER, TEMPORARY_BREAKDOWN_PMT_PATH,
            /// Payment_Receipt_Without_Denials and ENTCRYSTAL_REPORT_XSD all hold the same
            /// EntCrystal.xsd path, and CHEQUE_NOTIFICATION repeats CRYSTAL_REPORT_XSD.
            /// </summary>
            public const string CRYSTAL_REPORT_XSD = "~/Reports/CrystalReport.xsd";
            public const string ENTINTERMEDIATEPAGE = "~/Intermediatepage.aspx";
            public const string CLIENT_INSERT = "~/Client/ClientDetails.aspx";
            public const string DEPOSIT_INFO = "~/Reports/EntCrystal.xsd";
            public const string USER_ACTIVITY_ENT = "~/Reports/EntCrystal.xsd";
            public const string SUMMARY_INDIVIDUAL_USER = "~/Reports/EntCrystal.xsd";
            public const string CHEQUE_NOTIFICATION = "~/Reports/CrystalReport.xsd";
            public const string TEMPORARY_BREAKDOWN_PMT_SELECTION = "~/Permit/TemBreakDownPmtSelection.aspx";
            public const string TEMPORARY_BREAKDOWN_PMT_PATH = "~/Reports/EntCrystal.xsd";
            public const string Payment_Receipt_Without_Denials = "~/Reports/EntCrystal.xsd";
            public const string ENTCRYSTAL_REPORT_XSD = "~/Reports/EntCrystal.xsd";
            public const string WEB_PROCESSING_SUBMIT = "~/WebProcessing/WebProcessingSubmitNPendingForm.aspx";
            public const string CorresPondence_xsd = "~/Correspondence/DataFields.xsd";
            public const string PERMITENTERPRISEPAGE = "~/ODOWEnterprise.aspx";
            public const string CREDENTIAL_ASSIGNMENT = "~/Payment/CredentialAssignment.aspx";
            public const string PAYMENT_COLLECTION = "~/Payment/PaymentCollection.aspx";
            public const string FREE_ENTRY_LETTER = "~/Correspondence/FreeFormEntryLetter.aspx";
            public const string HELP_VO = "~/Xml/HelpVo.xml";
            public const string USER_CLIENT = "~/UserManagement/AddUserClient.aspx";

            /// <summary>
            /// Report template paths built by concatenation when the class is initialised, which
            /// happens no later than first access to one of its fields. The values are fixed from
            /// then on, so a later change to UtilSettings.ReportTemplate does not update them.
            /// </summary>
            public static class CrystalRepots {
                /// <summary>
                /// Static field initialisers run in textual order, so reporthpath must stay first.
                /// If it were moved below the others, they would read it while it was still null,
                /// and since C# concatenation treats null as empty, they would hold only their
                /// relative part, such as IRPReport/CabCard.rpt.
                /// </summary>
                public static string reporthpath = UtilSettings.ReportTemplate;
                /// <summary>
                /// Nothing is inserted between reporthpath and the relative part. A template root
                /// of R/ gives R/IRPReport/CabCard.rpt, while a root without a trailing separator,
                /// such as R, gives RIRPReport/CabCard.rpt.
                /// </summary>
                public static string CabCardPrint = reporthpath + @"IRPReport/CabCard.rpt";
                public static string TEARPrint = reporthpath + @"IRPReport/TearReport.rpt";
                public static string ShippinPrint = reporthpath + @"IRPReport/ShippinReport.rpt";
                public static string InvoicePrint = reporthpath + @"IRPReport/Invoice.rpt";
                /// <summary>
                /// The French templates carry suffixes cased as _fr, _FR or _Fr depending on the
                /// entry. These are exact file names, which matter wherever the template store is
                /// case-sensitive.
                /// </summary>
                public static string InvoicePrintFrench = reporthpath + @"IRPReport/Invoice_fr.rpt";
                public static string InvoiceAdminjurFees = reporthpath + @"IRPReport/InvoiceAdminjurFees.rpt";
                public static string InvoiceAdminjurFeesFrench = reporthpath + @"IRPReport/InvoiceAdminjurFees_fr.rpt";
                public static string InvoiceIrpJurFees = reporthpath + @"IRPReport/InvoiceIrpJurFees.rpt";
                public static string InvoiceIrpJurFeesFrench = reporthpath + @"IRPReport/InvoiceIrpJurFees_fr.rpt";
                public static string InvoiceUnitJurFees = reporthpath + @"IRPReport/InvoiceUnitJurFees.rpt";
                public static string InvoiceUnitJurFeesFrench = reporthpath + @"IRPReport/InvoiceUnitJurFees_fr.rpt";
                public static string InvoiceVehicleUnitJurFees = reporthpath + @"IRPReport/InvoiceVehicleUnitJurFees.rpt";
                public static string InvoiceVehicleUnitJurFeesFrench = reporthpath + @"IRPReport/InvoiceVehicleUnitJurFees_fr.rpt";
                public static string IrpReportTransmittal = reporthpath + @"IRPReport/IrpReportTransmittal.rpt";
                public static string IrpSummaryTransmittals = reporthpath + @"IRPReport/IrpSummaryTransmittals.rpt";
                public static string TransmittalRecapJorisdiction = reporthpath + @"IRPReport/TransmittalRecapJorisdiction.rpt";
                public static string AuditInvBilling = reporthpath + @"IRPReport/AuditBilling.rpt";
                public static string AuditInvJur = reporthpath + @"IRPReport/AuditJur.rpt";
                public static string UniformTransmittalNotice = reporthpath + @"IRPReport/UniformTransmittalNotice.rpt";
                public static string TransmittalNotice = reporthpath + @"IRPReport/TransmittalNotice.rpt";
                public static string EcTransmittalRecap = reporthpath + @"IRPReport/EcTransmittalRecap.rpt";
                public static string ErrCorAudInvMain = reporthpath + @"IRPReport/ErrCorAudInvMain.rpt";
                public static string ErrCorAudInvJur = reporthpath + @"IRPReport/ErrCorAudInvJur.rpt";
                public static string CoverSheet = reporthpath + @"IRPReport/CoverSheet.rpt";
                public static string CoverSheet_fr = reporthpath + @"IRPReport/CoverSheet_fr.rpt";
                public static string ErrCorAudInvSupp = reporthpath + @"IRPReport/ErrCorAudInvSupp.rpt";
                public static string AuditUniformTrnsmitttal = reporthpath + @"IRPReport/AuditUniformTrnsmitttal.rpt";
                public static string DocumentTrackingDetails = reporthpath + @"IRPReport/DocumentTrackingDetails.rpt";
                public static string GenerateAddressLabel = reporthpath + @"IRPReport/GenerateAddressLabel.rpt";
                public static string TransmittalRecapJur = reporthpath + @"IRPReport/TransmittalRecapJur.rpt";
                public static string TransmittalRecapVeh = reporthpath + @"IRPReport/TransmittalRecapVeh.rpt";
                public static string RenewalScheduleA = reporthpath + @"IRPReport/RenewalScheduleA.rpt";
                public static string MCS150Report = reporthpath + @"IRPReport/MotorCarrierIdentification.rpt";
                public static string RenewalScheduleB = reporthpath + @"IRPReport/RenewalScheduleB.rpt";
                public static string RenewalScheduleB_FRP = reporthpath + @"IRPReport/RenewalScheduleB_FRP.rpt";
                public static string RenewalCoverPage = reporthpath + @"IRPReport/RenewalCoverPage.rpt";
                public static string RenewalFirstPage = reporthpath + @"IRPReport/RenewalFirstPage.rpt";
                public static string RenewalScheduleA_FR = reporthpath + @"IRPReport/RenewalScheduleA_FR.rpt";
                public static string RenewalScheduleB_FR = reporthpath + @"IRPReport/RenewalScheduleB_FR.rpt";
                public static string RenewalScheduleB_FR_FRP = reporthpath + @"IRPReport/RenewalScheduleB_FR_FRP.rpt";
                public static string RenewalCoverPage_FR = reporthpath + @"IRPReport/RenewalCoverPage_FR.rpt";
                public static string RenewalFirstPage_FR = reporthpath + @"IRPReport/RenewalFirstPage_FR.rpt";
                public static string VehiclePermitReport = reporthpath + @"IRPReport/VehiclePermitReport.rpt";
                public static string MV1Report = reporthpath + @"IRPReport/MV1Report.rpt";
                public static string MV2Report = reporthpath + @"IRPReport/MV2Report.rpt";
                public static string AdministrationFeeRevenueReport = reporthpath + @"IRPReport/AdministrationFeeRevenueReport.rpt";
                public static string OfficeStatusPerformanceReport = reporthpath + @"IRPReport/OffcStatPerformanceReport.rpt";
                public static string TotalOfficeRecordCountReport = reporthpath + @"IRPReport/TotalOfficeRecordCount.rpt";
                public static string OffcStatByUserNOffcSuppType = reporthpath + @"IRPReport/OffcStatByUserNOffcSuppType.rpt";
                public static string ChequeNotification = reporthpath + @"IRPReport/ChequeNotification.rpt";
                /// <summary>
                /// From here several templates sit under EnterpriseReport instead of IRPReport,
                /// mixed with IRPReport entries further down, so the folder must be read from each
                /// entry.
                /// </summary>
                public static string DepositInfo = reporthpath + @"EnterpriseReport/DepostInfo.rpt";
                public static string DepositInfoForUSD = reporthpath + @"EnterpriseReport/DepostInfoForUsd.rpt";
                public static string SummaryIntExtUser = reporthpath + @"EnterpriseReport/SummaryInt_Ext_user.rpt";
                public static string DailySummaryReport = reporthpath + @"EnterpriseReport/DailySummaryReport.rpt";
                public static string DetailUserReport = reporthpath + @"EnterpriseReport/Detail.rpt";
                public static string CustomerDetail = reporthpath + @"EnterpriseReport/CustomerDetail.rpt";
                public static string AdministrativeOverriden = reporthpath + @"EnterpriseReport/AdministrativeOverriden.rpt";
                public static string TemporaryBreakdownPermit = reporthpath + @"EnterpriseReport/TemporaryBreakdownPermit.rpt";
                public static string AnnualAuditActivityReport = reporthpath + @"IRPReport/IRPAnnualAuditActivity.rpt";
                public static string PaymentReceiptWithoutDenial = reporthpath + @"EnterpriseReport/PaymentReceiptWithoutDenials.rpt";
                public static string IRPRefundDetailsReport = reporthpath + @"IRPReport/IRPRefundReport.rpt";
                public static string IRPRefundDetailsReportSummary = reporthpath + @"EnterpriseReport/RefundSummary.rpt";
                public static string IRPRefundDetailsReportSummaryOOS = reporthpath + @"EnterpriseReport/RefundSummaryOOS.rpt";
                public static string IRPRefundSummeryReport = reporthpath + @"IRPReport/IrpRefundSummeryReport.rpt";
                public static string PrepaidAccounts = reporthpath + @"EnterpriseReport/PrePaidAccount.rpt";
                public static string PrePaidAccountForAllAccount = reporthpath + @"EnterpriseReport/PrePaidAccountForAllAccount.rpt";
                public static string SummaryLedgerReport = reporthpath + @"IRPReport/SumarryDetailLedger.rpt";
                public static string DailyLedgerReport = reporthpath + @"IRPReport/DailyLedger.rpt";
                public static string DepositeFinancial = reporthpath + @"EnterpriseReport/DepositeFinancial.rpt";
                public static string StaleDatedSupplements = reporthpath + @"IRPReport/StaleDatedSupplements.rpt";
                public static string DailyPermitReport = reporthpath + @"IRPReport/PermitLedger.rpt";
                public static string UnladenWeightPmt = reporthpath + @"EnterpriseReport/UnladenWeightPermit.rpt";
                public static string UnladenWeightPmt_FR = reporthpath + @"EnterpriseReport/UnladenWeightPermit_FR.rpt";
                public static string PaymentCancellation = reporthpath + @"EnterpriseReport/PaymentCacellationDetail.rpt";
                public static string PaymentCancellationCC = reporthpath + @"EnterpriseReport/PaymentCacellationCCDetail.rpt";
                public static string ErrorCorrectionInvoiceReport = reporthpath + @"IRPReport/ErrorCorInvoice.rpt";
                public static string ErrorCorrectionInvoiceReport_FR = reporthpath + @"IRPReport/ErrorCorInvoice_FR.rpt";
                public static string BankDepositControl = reporthpath + @"EnterpriseReport/BankDepositControl.rpt";
                public static string BankDepositControlForAll = reporthpath + @"EnterpriseReport/BankDepositControlForAll.rpt";
                public static string PaymentDetailWithDenial = reporthpath + @"EnterpriseReport/PaymentDetailWithDenial.rpt";
                public static string IRPRefundNotice = reporthpath + @"EnterpriseReport/IRPRefundNoticeReport.rpt";
                public static string IRPRefundNoticeFr = reporthpath + @"EnterpriseReport/IRPRefundNoticeReport_Fr.rpt";
                public static string OORefundNotice = reporthpath + @"EnterpriseReport/OORefundNoticeReport.rpt";
                public static string ChequeDetailsReport = reporthpath + @"EnterpriseReport/ChequeDetails.rpt";
                public static string PaymentReceiptOOReport = reporthpath + @"EnterpriseReport/PaymentReceiptOO.rpt";
                public static string TransacationEnquiry = reporthpath + @"EnterpriseReport/CashDrawerTrans.rpt";
                public static string WebSummaryLedger = reporthpath + @"IRPReport/WebSummaryLedger.rpt";
                public static string PaymentReceiptIRPOO = reporthpath + @"EnterpriseReport/PaymentReceiptIRPOO.rpt";


            }
            /// <summary>
            /// Base file names for renewal output, with no extension attached; callers add any
            /// suffix themselves.
            /// </summary>
            public class RenewalNoticeFileName {
                public static string RenewalUpOutFile = "RENEWALUP";
                public static string RenewalUpCtlOutFile = "RENEWALUPCTL";
            }
        }

        /// <summary>
        /// Batch status codes: C complete, E error, P processing and S stopped.
        /// </summary>
        public static class OnlineBatchProcessStatus
        {
            public const string COMPLETE = "C";
            public const string ERROR = "E";
            public const string PROCESSING = "P";
            public const string STOPPED = "S";
        }

        /// <summary>
        /// Address types: P physical, M mailing, T temporary mailing and S shipping.
        /// </summary>
        public static class AddressType
        {
            public const string Physical = "P";
            public const string Mailing = "M";
            public const string TemporaryMailing = "T";
            public const string Shipping = "S";
        }

        /// <summary>
        /// Error codes whose values equal their names, all upper case with underscores.
        /// </summary>
        public static class ErrorCodes
        {
            public const string UNAUTHORIZED = "UNAUTHORIZED";
            public const string INVALID_REQUEST = "INVALID_REQUEST";
            public const string FORBIDDEN = "FORBIDDEN";
            public const string NOT_FOUND = "NOT_FOUND";
        }

        /// <summary>
        /// Card brands in two forms, a full upper-case name and a two-letter abbreviation. Neither
        /// form matches the PayType card codes, which carry a currency letter.
        /// </summary>
        public static class CreditCardTypes
        {
            public const string AMEX = "AMEX";
            public const string MASTER_CARD = "MASTERCARD";
            public const string VISA = "VISA";
            public const string AMEX_ABR = "AX";
            public const string MASTER_CARD_ABR = "MC";
            public const string VISA_ABR = "VI";
        }

        /// <summary>
        /// ModuleNames holds None, in mixed case, and CABCARD, in upper case.
        /// </summary>
        public static class ModuleNames
        {
            public const string None = "None";
            public const string CABCARD = "CABCARD";
        }

        #region Action
        public static class Actions
        {
            public const string ENTERPRISE = "ENTERPRISE";
        }
        #endregion Action

        #region ApplicationType
        /// <summary>
        /// Application types. OO holds O/O, the same text as ENTFunctions.OO and
        /// DMSPackageType.OOpackage. ENTERPRISE holds ENT, equal to DMSPackageType.Entpackage and
        /// DisplayPage.ENT.
        /// </summary>
        public static class ApplicationType
        {
            public const string ENTERPRISE = "ENT";
            public const string IRP = "IRP";
            public const string OO = "O/O";
            public const string ROUTING = "ROUTING";
            public const string AUDIT = "AUDIT";
            public const string COMMON = "COM";
        }
        #endregion ApplicationType

        #region BatchProcessLogFolderName
        /// <summary>
        /// Folder names for batch logs. Many values differ from their field names, for example
        /// TransPartPay is TransmittalPartPayment and MonthlyTransmittal is IFTATransmittal, so
        /// find a folder on disk by the value, not the field name.
        /// </summary>
        public static class BatchProcessLogFolderName
        {
            public const string Refund = "Refund";
            public const string IFTARenewalNotice = "IFTARenewalNotice";
            public const string IRPMileage = "IRPMileage";
            public const string NonRenewalCarrier = "NonRenewalCarrier";
            public const string TransPartPay = "TransmittalPartPayment";
            public const string TransRemittedDate = "TransmittalSetRemittedDate";
            public const string TransClearingHouse = "ClearingHouse";
            public const string DemographicProcess = "DemographicProcess";
            public const string QuarterlyTaxReturn = "QuarterlyTaxReturn";
            public const string WriteOff = "WriteOffProcess";
            public const string MonthlyTransmittal = "IFTATransmittal";
            public const string MisMatchCarrierInfo = "IFTACarrierStatusCheckReport";
            public const string BillingNoticeBeforeDueDate = "BillingNoticeBeforeDueDate";
            public const string DemographicBaselineProcess = "DemographicBaselineProcess";
            public const string WebUnpaidTaxReturn = "WebUnpaidTaxReturn";
            public const string IRPCarrierStatusCheckReport = "IRPCarrierStatusCheckReport";
            public const string BatchBilling = "BatchBilling";
            public const string MisMatchTitle = "MisMatchTitle";
            public const string UploadFileToFTP = "UploadFileToFTP";
            public const string DownloadFileFromFtp = "DownloadFileFromFtp";
            public const string CarrierNVehicleFileDetails = "CarrierNVehicleFileDetails";
            public const string CensusFileDetails = "CensusFileDetails";
            public const string Mcs150Batch = "Mcs150Batch";
            public const string RemittedBatch = "RemittedBatch";
            public const string IRPRenewalNotice = "IRPRenewalNotice";

            public const string IRPTransmittal = "IRPTransmittal";

            public const string SecondHalfPaymentNotice = "SecondHalfPaymentNotice";
            public const string DeliquencyReport = "DelinquencyLetters";
            public const string IRPSuspensionLetter = "IRPSuspensionReport";
            public const string IRPRefundRegisters = "IRPRefundRegisters";

            public const string BatchRenewal = "BatchRenewal";
            public const string BatchRenewalTextFile = "BatchRenewalTextFile";

            public const string FleetCloseProcess = "FleetCloseProcess";
            public const string VehicleSafetyCheck = "VehicleSafetyCheck";


            public const string InsertEstDistance = "EstimatedDistance";


            public const string StaleDatedSupplements = "StaleDatedSupplements";
            public const string SalesTaxBatchProcess = "SalesTaxBatchProcess";
            public const string AuditProcess = "AuditProcess";
            public const string AuditDetailFile = "AuditDetailFile";
            public const string AuditSelection = "AuditSelection";
            public const string DeletedAllCarts = "DeletedAllCarts";
            public const string CorrespondenceLetters = "CorrespondenceLetters";
            public const string ApprovedRefunds = "ApprovedRefunds";
            public const string AppPaidOSSRefunds = "AppPaidOSSRefunds";
            public const string BatchProcessStatusNotification = "BatchProcessStatusNotification";
            public const string RmsBatchProcessDetails = "RmsBatchProcessDetails";
            public const string ExpiredPermits = "Expired_Permits";
            public const string StaleDatedPermitApplications = "StaleDatedPermitApplications";
            public const string RestrictionNotification = "RestrictionNotification";
            public const string BatchHoldQueue = "BatchHoldQueue";
            public const string BatchRenewalNotifiedbyEmail = "BatchRenewalNotifiedbyEmail"; 
            public const string BatchRenewalTransferredforPrinting = "BatchRenewalTransferredforPrinting";
            public const string BatchInternetCashDrawer = "BatchInternetCashDrawer";
            public const string UpcomingRestrictionExpirations = "UpcomingRestrictionExpirations";
            public const string PRIncrementalData = "PRIncrementalData";
            public const string ORNIncrementalData = "ORNIncrementalData";
            public const string PRBaselineData = "PRBaselineData";
            public const string ORNBaselineData = "ORNBaselineData";
            public const string BatchCredential = "BatchCredential";

            public const string BatchExpirationReminderNotice = "BatchExpirationReminderNotice";
            public const string BatchExpirationReminderNoticeTextFile = "BatchExpirationReminderNoticeTextFile ";
            public const string BatchExpirationReminderNotifiedbyEmail = "BatchExpirationReminderNotifiedbyEmail";
            public const string BatchExpirationReminderNoticeTransferredforPrinting = "BatchExpirationReminderNoticeTransferredforPrinting";
        }
        #endregion BatchProcessLogFolderName

        #region CVORValidationsStatus
        /// <summary>
        /// Three code sets for the CVORValidationsStatus checks. CVORStaus uses single letters,
        /// while SafetyRatingStatus and SanctionStaus use two letters, and the nested class names
        /// must be used as spelled.
        /// </summary>
        public static class CVORValidationsStatus
        {
            public static class CVORStaus
            {
                public const string Cancelled = "C";
                public const string Dormant = "D";
                public const string FailToUpdate = "F";
                public const string Inactive = "I";
                public const string NotRegistered = "N";
                public const string Expired = "E";
                public const string Registered = "R";
                public const string Terminated = "T";
            }
            public static class SafetyRatingStatus
            {
                public const string Conditonal = "CO";
                public const string Excellent = "EX";
                public const string NotApplicable = "NA";
                public const string Satisfactory = "SA";
                public const string SatisfactoryUnaudited = "SU";
                public const string Unsatisfactory = "UN";
            }
            public static class SanctionStaus
            {
                public const string Analysis = "AL";
                public const string Pending = "PD";
                public const string Sanctioned = "SN";
                public const string Appealed = "AP";
                public const string NoSanction = "NS";
                public const string SetAside = "SD";
                public const string FleetLimitation = "FL";
            }
        }
        #endregion CVORValidationsStatus

        #region CommentAccessCode
        /// <summary>
        /// CommentAccessCode holds a single key, ACSLVL.
        /// </summary>
        public static class CommentAccessCode
        {
            public const string ACSLVL = "ACSLVL";
        }
        #endregion CommentAccessCode

        #region CommentAccessLevel
        public static class CommentAccessLevel
        {
            public const string Restricted = "R";
            public const string Public = "P";
            public const string Internal = "I";
        }
        #endregion CommentAccessLevel

        #region ControllersName
        /// <summary>
        /// ControllersName.CartPayment starts with a capital C, while DisplayPage.CartPayment is
        /// cartPayment. The two are not equal under ordinal comparison.
        /// </summary>
        public static class ControllersName
        {
            public const string CartPayment = "CartPayment";
        }
        #endregion ControllersName

        #region CustStat
        public static class CustStat
        {
            public const string ACTIVE = "A";
        }
        #endregion

        #region CustType
        /// <summary>
        /// Mcs and Business both hold B, so a switch cannot list both as case labels, because
        /// duplicate case values do not compile, and a stored B cannot show which of the two was
        /// meant.
        /// </summary>
        public static class CustType
        {
            public const string Mcs = "B";
            public const string ReportingService = "S";

            public const string Business="B";
            public const string Individual="I";

        }
        #endregion

        #region DMS
        /// <summary>
        /// DMS key names: TIN and VIN, each equal to its own value.
        /// </summary>
        public static class DMS
        {
            public static class Key
            {
                public const string TIN = "TIN";
                public const string VIN = "VIN";
            }
        }
        #endregion DMS

        #region DMSPackageType
        /// <summary>
        /// Package types of the DMS kind. IRPpackage, OOpackage and Entpackage share their text
        /// with the ApplicationType values IRP, OO and ENTERPRISE.
        /// </summary>
        public static class DMSPackageType
        {
            #region DMS
            public const string package = "CMCS";       //CMCS
            public const string IRPpackage = "IRP";     //IRP
            public const string OOpackage = "O/O";      //O/O
            public const string Entpackage = "ENT";       //Enterprise
            #endregion DMS
        }
        #endregion DMSPackageType

        #region Delimiters
        /// <summary>
        /// NewLine is only the line-feed character. Splitting text that uses CRLF endings on it
        /// leaves a trailing '\r' on each piece, which must be trimmed.
        /// </summary>
        public static class Delimiters
        {
            public const char NewLine = '\n';
            public const char Colon = ':';
        }
        #endregion Delimiters

        #region DisplayPage
        /// <summary>
        /// ODOWEnterprise and RoutingMain start with '/', which is relative to the site root, not
        /// the application. Inside a virtual directory they resolve outside the app, unlike the
        /// '~/' paths in Urls, such as PERMITENTERPRISEPAGE for the same page.
        /// </summary>
        public static class DisplayPage
        {
            public const string CartPayment = "cartPayment";
            public const string ENT = "ENT";
            public const string ODOWEnterprise = "/ODOWEnterprise.aspx";
            public const string RoutingMain = "/RoutingMain.aspx";
        }
        #endregion DisplayPage

        #region ENTFunctions
        /// <summary>
        /// Function keys. Many values differ from their names: CASH_DR_HOLD is CASH_DRAWER_HOLD,
        /// RESET_PASSWORD_EXPIRATION is RESETPASSWORD, while RESET_PASSWORD is RESET_PASSWORD, and
        /// NEW_CLIENT is NCL. Some values start with ~ or ^ or contain spaces, so compare against
        /// the constant, never against text built from the field name.
        /// </summary>
        public static class ENTFunctions
        {
            public const string ADD_ROLE = "ADD_ROLE";
            public const string EDIT_ROLE = "EDIT_ROLE";
            public const string ADD_TAB = "ADD_TAB";
            public const string EDIT_TAB = "EDIT_TAB";
            public const string CREATE_USER = "CREATE_USER";
            public const string UPDATE_USER = "UPDATE_USER";
            public const string ADD_FUNCTION = "ADD_FUNCTION";
            public const string EDIT_FUNCTION = "EDIT_FUNCTION";
            public const string OPEN_BUSINESS_DAY = "OPEN_BUSINESS_DAY";
            public const string UPDATE_BUSINESS_DAY = "UPDATE_BUSINESS_DAY";
            public const string CREATE_IND_CUSTOMER = "CREATE_IND_CUSTOMER";
            public const string CREATE_ORG_CUSTOMER = "CREATE_ORG_CUSTOMER";
            public const string UPDATE_CUSTOMER = "UPDATE_CUSTOMER";
            public const string CASH_DRAWER_INITIALIZE = "CASH_DRAWER_INITIALIZE";
            public const string CASH_DR_HOLD = "CASH_DRAWER_HOLD";
            public const string CASH_DR_MAINTAIN = "CASH_DRAWER_MAINTAIN";
            public const string CASH_DR_INQUIRY = "CASH_DR_INQUIRY";
            public const string FORWARD_TO_IRP = "FORWARD_TO_IRP";
            public const string CASH_DR_RECONCILE_INQUIRY = "CASH_DR_RECONCILE_INQUIRY";
            public const string RECONCILE_ADJUSTMENT = "RECONCILE_ADJUSTMENT";
            public const string ADJUST_DISCARD_DEPOSIT = "ADJUST_DISCARD_DEPOSIT";
            public const string CASH_DR_DEPOSIT = "CASH_DR_DEPOSIT";
            public const string IRP = "IRP";
            public const string RECONCILE_SEARCH = "RECONCILE_SEARCH";
            public const string CART_PAYMENT = "CART_PAYMENT";
            public const string PostPayment = "PostPayment";
            public const string RESET_PASSWORD_EXPIRATION = "RESETPASSWORD";
            public const string FORGET_PASSWORD = "FORGET_PASSWORD";
            public const string NEW_USER = "NEW_USER";
            public const string OO = "O/O";
            public const string FORWARD_TO_PERMIT = "FORWARD_TO_PERMIT";
            public const string RESET_PASSWORD = "RESET_PASSWORD";
            public const string DEFAULT = "DEFAULT";
            public const string LOGIN = "LOGIN";
            public const string CREDENTIAL_ASSIGNMENT = "CREDENTIAL_ASSIGNMENT";
            public const string UNLADEN_WEIGHT_PERMIT = "UNLADEN WEIGHT PERMIT";
            public const string TEMPORARY_BREAKDOWN_PERMIT = "TEMPORARY BREAKDOWN PERMIT";
            public const string Deposit_Financial_Summary = "Deposit Financial Summary";
            public const string USER_ACTIVITY = "User Activity";
            public const string REGISTRANT_INQUIRY = "~Registrant_Enquiry";
            public const string PREPAID_ACCOUNT = "Prepaid Account";
            public const string BANK_DEPOSIT_CONTROL = "Bank Deposit Control";
            public const string CHANGE_PASSWORD = "CHANGE PASSWORD";
            public const string WEB_PENDING = "WEB_PENDING";
            public const string WEB_SUBMIT = "WEB_SUBMIT";
            public const string WEB_WIP = "WEB_WIP";
            public const string SIGN_OFF = "SIGN OFF";
            public const string UPDATE_CLIENT = "UPDATE CUSTOMER";
            public const string ADD_USER_CLIENT = "USER_CLIENT";
            public const string UPDATE_USER_CLIENT = "UPDATE_USER_CLIENT";
            public const string PRE_PAID = "PrePaid";
            public const string PREPAID_ESCROW_INQ = "~Escrow Enquiry";
            public const string NEW_CLIENT = "NCL";
            public const string Status_Check = "^STATUS CHECK";
            public const string Close_Batch = "^CLOSE BATCH";
            public const string Reprint_Receipt = "^REPRINT RECEIPT";
        }
        #endregion ENTFunctions

        /// <summary>
        /// Delivery types as single letters: P print, F fax, D pdf, E email, C csv, X the
        /// spreadsheet type and M email with pdf, all distinct. CSVName and ExcelName hold full
        /// names instead.
        /// </summary>
        public static class ElectronicDelType
        {
            #region ElectronicDelType

            public const string PRINT = "P";
            public const string FAX = "F";
            public const string PDF = "D";
            public const string EMAIL = "E";
            public const string CSV = "C";
            public const string Excel = "X";
            public const string CSVName = "CSV";
            public const string ExcelName = "EXCEL";
            public const string EMAIL_WITH_PDF = "M";

            #endregion ElectronicDelType
        }

        #region EncryptionTypes
        /// <summary>
        /// The enum members have explicit values 0, 1 and 2, so reordering the members does not
        /// change the number a value converts to. DefaultEncryptionType uses TripleDES, which is 1.
        /// </summary>
        public enum EncryptionTypes
        {
            Base64 = 0,
            TripleDES = 1,
            AES = 2
        }
        #endregion EncryptionTypes

        #region EntUrls
        /// <summary>
        /// ADDRESS_SUGGESTION_PAGE begins with '/', so it is relative to the site root rather than
        /// the application root.
        /// </summary>
        public static class EntUrls
        {
            public const string ADDRESS_SUGGESTION_PAGE = "/AddressSuggestion/ProcessRequest/AddressSuggestion";
        }
        #endregion EntUrls

        #region GetScanDocumentNowOrLater
        /// <summary>
        /// Scan options: Y now, L later and N not required. Y and N equal YES and NO.
        /// </summary>
        public static class GetScanDocumentNowOrLater
        {
            public const string DOCUMENT_SCAN_NOW = "Y";
            public const string DOCUMENT_SCAN_LATER = "L";
            public const string DOCUMENT_SCAN_NOT_REQUIRED = "N";
        }
        #endregion GetScanDocumentNowOrLater

        #region LanguageCode
        /// <summary>
        /// LanguageCode adds B for bilingual to the E and F used elsewhere. It is const, unlike
        /// LanguagePreferences.
        /// </summary>
        public static class LanguageCode
        {
            public const string French = "F";
            public const string English = "E";
            public const string Bilingual = "B";
        }
        #endregion LanguageCode

        #region LcsErrorMessages
        /// <summary>
        /// Message keys of three kinds: ERR for errors, WRN for warnings and LCSGEN for general
        /// keys. Every value equals its own name, and the members are listed in appended groups,
        /// not in sorted order.
        /// </summary>
        public static class LcsErrorMessages
        {
            public const string ERR000 = "ERR000";
            public const string ERR01X = "ERR01X";
            public const string ERR047 = "ERR047";
            public const string ERR050 = "ERR050";
            public const string ERR051 = "ERR051";
            public const string ERR054 = "ERR054";
            public const string ERR210 = "ERR210";
            public const string ERR221 = "ERR221";
            public const string ERR243 = "ERR243";
            public const string ERR334 = "ERR334";
            public const string ERR401 = "ERR401";
            public const string ERR402 = "ERR402";
            public const string ERR407 = "ERR407";
            public const string ERR427 = "ERR427";
            public const string ERR429 = "ERR429";
            public const string ERR454 = "ERR454";
            public const string ERR456 = "ERR456";
            public const string ERR457 = "ERR457";
            public const string ERR459 = "ERR459";
            public const string ERR460 = "ERR460";
            public const string ERR568 = "ERR568";
            public const string ERR583 = "ERR583";
            public const string ERR689 = "ERR689";
            public const string ERR920 = "ERR920";
            public const string ERRB31 = "ERRB31";
            public const string ERRD73 = "ERRD73";
            public const string ERRE43 = "ERRE43";
            public const string ERRE98 = "ERRE98";
            public const string ERRF01 = "ERRF01";
            public const string ERRH78 = "ERRH78";
            public const string ERRH79 = "ERRH79";
            public const string ERRHH1 = "ERRHH1";
            public const string ERRHH3 = "ERRHH3";
            public const string ERRHH4 = "ERRHH4";
            public const string ERRHH5 = "ERRHH5";
            public const string ERRHH6 = "ERRHH6";
            public const string ERRHHA = "ERRHHA";
            public const string ERRHHB = "ERRHHB";
            public const string ERRHHC = "ERRHHC";
            public const string ERRHHD = "ERRHHD";
            public const string ERRHHE = "ERRHHE";
            public const string ERRHHF = "ERRHHF";
            public const string ERRHHG = "ERRHHG";
            public const string ERRHHM = "ERRHHM";
            public const string ERRKW3 = "ERRKW3";
            public const string ERRP88 = "ERRP88";
            public const string ERRR01 = "ERRR01";
            public const string ERRR02 = "ERRR02";
            public const string ERRR03 = "ERRR03";
            public const string ERRR04 = "ERRR04";
            public const string ERRR05 = "ERRR05";
            public const string ERRR06 = "ERRR06";
            public const string ERRR07 = "ERRR07";
            public const string ERRR08 = "ERRR08";
            public const string ERRR09 = "ERRR09";
            public const string ERRR15 = "ERRR15";
            public const string ERRU39 = "ERRU39";
            public const string ERRU61 = "ERRU61";
            public const string ERRV31 = "ERRV31";
            public const string ERRV37 = "ERRV37";
            public const string ERRV3B = "ERRV3B";
            public const string ERRV3J = "ERRV3J";
            public const string ERRV3K = "ERRV3K";
            public const string ERRV3L = "ERRV3L";
            public const string ERRV3M = "ERRV3M";
            public const string ERRV3T = "ERRV3T";
            public const string ERRV3U = "ERRV3U";
            public const string ERRV3V = "ERRV3V";
            public const string ERRV3W = "ERRV3W";
            public const string ERRY01 = "ERRY01";
            public const string ERRY02 = "ERRY02";
            public const string WRN021 = "WRN021";
            public const string WRN430 = "WRN430";
            public const string WRN610 = "WRN610";
            public const string WRN614 = "WRN614";
            public const string ERR002 = "ERR002";
            public const string ERR004 = "ERR004";
            public const string ERR006 = "ERR006";
            public const string ERR013 = "ERR013";
            public const string ERR01O = "ERR01O";
            public const string ERR020 = "ERR020";
            public const string ERR021 = "ERR021";
            public const string ERR023 = "ERR023";
            public const string ERR026 = "ERR026";
            public const string ERR027 = "ERR027";
            public const string ERR028 = "ERR028";
            public const string ERR030 = "ERR030";
            public const string ERR031 = "ERR031";
            public const string ERR032 = "ERR032";
            public const string ERR033 = "ERR033";
            public const string ERR034 = "ERR034";
            public const string ERR035 = "ERR035";
            public const string ERR036 = "ERR036";
            public const string ERR037 = "ERR037";
            public const string ERR038 = "ERR038";
            public const string ERR039 = "ERR039";
            public const string ERR041 = "ERR041";
            public const string ERR042 = "ERR042";
            public const string ERR043 = "ERR043";
            public const string ERR045 = "ERR045";
            public const string ERR046 = "ERR046";
            public const string ERR048 = "ERR048";
            public const string ERR049 = "ERR049";
            public const string ERR052 = "ERR052";
            public const string ERR055 = "ERR055";
            public const string ERR060 = "ERR060";
            public const string ERR061 = "ERR061";
            public const string ERR062 = "ERR062";
            public const string ERR063 = "ERR063";
            public const string ERR064 = "ERR064";
            public const string ERR065 = "ERR065";
            public const string ERR066 = "ERR066";
            public const string ERR067 = "ERR067";
            public const string ERR069 = "ERR069";
            public const string ERR070 = "ERR070";
            public const string ERR071 = "ERR071";
            public const string ERR072 = "ERR072";
            public const string ERR080 = "ERR080";
            public const string ERR081 = "ERR081";
            public const string ERR082 = "ERR082";
            public const string ERR085 = "ERR085";
            public const string ERR086 = "ERR086";
            public const string ERR088 = "ERR088";
            public const string ERR089 = "ERR089";
            public const string ERR090 = "ERR090";
            public const string ERR091 = "ERR091";
            public const string ERR092 = "ERR092";
            public const string ERR100 = "ERR100";
            public const string ERR102 = "ERR102";
            public const string ERR103 = "ERR103";
            public const string ERR104 = "ERR104";
            public const string ERR106 = "ERR106";
            public const string ERR108 = "ERR108";
            public const string ERR109 = "ERR109";
            public const string ERR10D = "ERR10D";
            public const string ERR10E = "ERR10E";
            public const string ERR10F = "ERR10F";
            public const string ERR10G = "ERR10G";
            public const string ERR10H = "ERR10H";
            public const string ERR10J = "ERR10J";
            public const string ERR10K = "ERR10K";
            public const string ERR10L = "ERR10L";
            public const string ERR10M = "ERR10M";
            public const string ERR10R = "ERR10R";
            public const string ERR10S = "ERR10S";
            public const string ERR10T = "ERR10T";
            public const string ERR10U = "ERR10U";
            public const string ERR10V = "ERR10V";
            public const string ERR10W = "ERR10W";
            public const string ERR10X = "ERR10X";
            public const string ERR10Y = "ERR10Y";
            public const string ERR10Z = "ERR10Z";
            public const string ERR111 = "ERR111";
            public const string ERR112 = "ERR112";
            public const string ERR113 = "ERR113";
            public const string ERR114 = "ERR114";
            public const string ERR115 = "ERR115";
            public const string ERR116 = "ERR116";
            public const string ERR117 = "ERR117";
            public const string ERR118 = "ERR118";
            public const string ERR119 = "ERR119";
            public const string ERR11D = "ERR11D";
            public const string ERR11F = "ERR11F";
            public const string ERR11H = "ERR11H";
            public const string ERR120 = "ERR120";
            public const string ERR122 = "ERR122";
            public const string ERR123 = "ERR123";
            public const string ERR124 = "ERR124";
            public const string ERR127 = "ERR127";
            public const string ERR128 = "ERR128";
            public const string ERR129 = "ERR129";
            public const string ERR131 = "ERR131";
            public const string ERR132 = "ERR132";
            public const string ERR133 = "ERR133";
            public const string ERR134 = "ERR134";
            public const string ERR136 = "ERR136";
            public const string ERR138 = "ERR138";
            public const string ERR139 = "ERR139";
            public const string ERR140 = "ERR140";
            public const string ERR141 = "ERR141";
            public const string ERR144 = "ERR144";
            public const string ERR145 = "ERR145";
            public const string ERR146 = "ERR146";
            public const string ERR148 = "ERR148";
            public const string ERR149 = "ERR149";
            public const string ERR150 = "ERR150";
            public const string ERR151 = "ERR151";
            public const string ERR152 = "ERR152";
            public const string ERR153 = "ERR153";
            public const string ERR154 = "ERR154";
            public const string ERR155 = "ERR155";
            public const string ERR156 = "ERR156";
            public const string ERR157 = "ERR157";
            public const string ERR158 = "ERR158";
            public const string ERR159 = "ERR159";
            public const string ERR160 = "ERR160";
            public const string ERR161 = "ERR161";
            public const string ERR162 = "ERR162";
            public const string ERR163 = "ERR163";
            public const string ERR164 = "ERR164";
            public const string ERR165 = "ERR165";
            public const string ERR166 = "ERR166";
            public const string ERR167 = "ERR167";
            public const string ERR168 = "ERR168";
            public const string ERR169 = "ERR169";
            public const string ERR170 = "ERR170";
            public const string ERR173 = "ERR173";
            public const string ERR174 = "ERR174";
            public const string ERR175 = "ERR175";
            public const string ERR176 = "ERR176";
            public const string ERR177 = "ERR177";
            public const string ERR178 = "ERR178";
            public const string ERR179 = "ERR179";
            public const string ERR180 = "ERR180";
            public const string ERR181 = "ERR181";
            public const string ERR182 = "ERR182";
            public const string ERR184 = "ERR184";
            public const string ERR186 = "ERR186";
            public const string ERR187 = "ERR187";
            public const string ERR190 = "ERR190";
            public const string ERR191 = "ERR191";
            public const string ERR192 = "ERR192";
            public const string ERR193 = "ERR193";
            public const string ERR194 = "ERR194";
            public const string ERR195 = "ERR195";
            public const string ERR196 = "ERR196";
            public const string ERR197 = "ERR197";
            public const string ERR198 = "ERR198";
            public const string ERR199 = "ERR199";
            public const string ERR211 = "ERR211";
            public const string ERR212 = "ERR212";
            public const string ERR219 = "ERR219";
            public const string ERR21F = "ERR21F";
            public const string ERR21G = "ERR21G";
            public const string ERR21H = "ERR21H";
            public const string ERR242 = "ERR242";
            public const string ERR245 = "ERR245";
            public const string ERR250 = "ERR250";
            public const string ERR251 = "ERR251";
            public const string ERR257 = "ERR257";
            public const string ERR258 = "ERR258";
            public const string ERR262 = "ERR262";
            public const string ERR269 = "ERR269";
            public const string ERR274 = "ERR274";
            public const string ERR275 = "ERR275";
            public const string ERR282 = "ERR282";
            public const string ERR286 = "ERR286";
            public const string ERR287 = "ERR287";
            public const string ERR290 = "ERR290";
            public const string ERR294 = "ERR294";
            public const string ERR296 = "ERR296";
            public const string ERR297 = "ERR297";
            public const string ERR298 = "ERR298";
            public const string ERR299 = "ERR299";
            public const string ERR2L1 = "ERR2L1";
            public const string ERR2L2 = "ERR2L2";
            public const string ERR2L3 = "ERR2L3";
            public const string ERR2L4 = "ERR2L4";
            public const string ERR2L5 = "ERR2L5";
            public const string ERR303 = "ERR303";
            public const string ERR305 = "ERR305";
            public const string ERR307 = "ERR307";
            public const string ERR308 = "ERR308";
            public const string ERR310 = "ERR310";
            public const string ERR316 = "ERR316";
            public const string ERR317 = "ERR317";
            public const string ERR318 = "ERR318";
            public const string ERR319 = "ERR319";
            public const string ERR320 = "ERR320";
            public const string ERR323 = "ERR323";
            public const string ERR324 = "ERR324";
            public const string ERR325 = "ERR325";
            public const string ERR326 = "ERR326";
            public const string ERR327 = "ERR327";
            public const string ERR328 = "ERR328";
            public const string ERR329 = "ERR329";
            public const string ERR330 = "ERR330";
            public const string ERR332 = "ERR332";
            public const string ERR333 = "ERR333";
            public const string ERR335 = "ERR335";
            public const string ERR336 = "ERR336";
            public const string ERR337 = "ERR337";
            public const string ERR338 = "ERR338";
            public const string ERR341 = "ERR341";
            public const string ERR342 = "ERR342";
            public const string ERR343 = "ERR343";
            public const string ERR345 = "ERR345";
            public const string ERR346 = "ERR346";
            public const string ERR347 = "ERR347";
            public const string ERR348 = "ERR348";
            public const string ERR349 = "ERR349";
            public const string ERR375 = "ERR375";
            public const string ERR394 = "ERR394";
            public const string ERR395 = "ERR395";
            public const string ERR396 = "ERR396";
            public const string ERR397 = "ERR397";
            public const string ERR400 = "ERR400";
            public const string ERR413 = "ERR413";
            public const string ERR414 = "ERR414";
            public const string ERR415 = "ERR415";
            public const string ERR483 = "ERR483";
            public const string ERR484 = "ERR484";
            public const string ERR485 = "ERR485";
            public const string ERR486 = "ERR486";
            public const string ERR491 = "ERR491";
            public const string ERR492 = "ERR492";
            public const string ERR493 = "ERR493";
            public const string ERR494 = "ERR494";
            public const string ERR500 = "ERR500";
            public const string ERR501 = "ERR501";
            public const string ERR502 = "ERR502";
            public const string ERR503 = "ERR503";
            public const string ERR50A = "ERR50A";
            public const string ERR50B = "ERR50B";
            public const string ERR50C = "ERR50C";
            public const string ERR50D = "ERR50D";
            public const string ERR50E = "ERR50E";
            public const string ERR50F = "ERR50F";
            public const string ERR50G = "ERR50G";
            public const string ERR50H = "ERR50H";
            public const string ERR525 = "ERR525";
            public const string ERR526 = "ERR526";
            public const string ERR527 = "ERR527";
            public const string ERR528 = "ERR528";
            public const string ERR529 = "ERR529";
            public const string ERR543 = "ERR543";
            public const string ERR544 = "ERR544";
            public const string ERR546 = "ERR546";
            public const string ERR548 = "ERR548";
            public const string ERR549 = "ERR549";
            public const string ERR550 = "ERR550";
            public const string ERR551 = "ERR551";
            public const string ERR552 = "ERR552";
            public const string ERR553 = "ERR553";
            public const string ERR554 = "ERR554";
            public const string ERR555 = "ERR555";
            public const string ERR556 = "ERR556";
            public const string ERR557 = "ERR557";
            public const string ERR576 = "ERR576";
            public const string ERR577 = "ERR577";
            public const string ERR578 = "ERR578";
            public const string ERR579 = "ERR579";
            public const string ERR580 = "ERR580";
            public const string ERR581 = "ERR581";
            public const string ERR582 = "ERR582";
            public const string ERR584 = "ERR584";
            public const string ERR585 = "ERR585";
            public const string ERR586 = "ERR586";
            public const string ERR587 = "ERR587";
            public const string ERR588 = "ERR588";
            public const string ERR589 = "ERR589";
            public const string ERR590 = "ERR590";
            public const string ERR591 = "ERR591";
            public const string ERR592 = "ERR592";
            public const string ERR593 = "ERR593";
            public const string ERR594 = "ERR594";
            public const string ERR595 = "ERR595";
            public const string ERR598 = "ERR598";
            public const string ERR599 = "ERR599";
            public const string ERR626 = "ERR626";
            public const string ERR627 = "ERR627";
            public const string ERR628 = "ERR628";
            public const string ERR676 = "ERR676";
            public const string ERR680 = "ERR680";
            public const string ERR6A1 = "ERR6A1";
            public const string ERR701 = "ERR701";
            public const string ERR702 = "ERR702";
            public const string ERR704 = "ERR704";
            public const string ERR705 = "ERR705";
            public const string ERR706 = "ERR706";
            public const string ERR708 = "ERR708";
            public const string ERR709 = "ERR709";
            public const string ERR712 = "ERR712";
            public const string ERR713 = "ERR713";
            public const string ERR714 = "ERR714";
            public const string ERR715 = "ERR715";
            public const string ERR716 = "ERR716";
            public const string ERR717 = "ERR717";
            public const string ERR718 = "ERR718";
            public const string ERR719 = "ERR719";
            public const string ERR720 = "ERR720";
            public const string ERR721 = "ERR721";
            public const string ERR722 = "ERR722";
            public const string ERR723 = "ERR723";
            public const string ERR724 = "ERR724";
            public const string ERR725 = "ERR725";
            public const string ERR726 = "ERR726";
            public const string ERR727 = "ERR727";
            public const string ERR728 = "ERR728";
            public const string ERR729 = "ERR729";
            public const string ERR730 = "ERR730";
            public const string ERR731 = "ERR731";
            public const string ERR737 = "ERR737";
            public const string ERR739 = "ERR739";
            public const string ERR740 = "ERR740";
            public const string ERR741 = "ERR741";
            public const string ERR748 = "ERR748";
            public const string ERR749 = "ERR749";
            public const string ERR751 = "ERR751";
            public const string ERR752 = "ERR752";
            public const string ERR773 = "ERR773";
            public const string ERR774 = "ERR774";
            public const string ERR775 = "ERR775";
            public const string ERR776 = "ERR776";
            public const string ERR777 = "ERR777";
            public const string ERR778 = "ERR778";
            public const string ERR781 = "ERR781";
            public const string ERR782 = "ERR782";
            public const string ERR783 = "ERR783";
            public const string ERR784 = "ERR784";
            public const string ERR785 = "ERR785";
            public const string ERR786 = "ERR786";
            public const string ERR787 = "ERR787";
            public const string ERR788 = "ERR788";
            public const string ERR789 = "ERR789";
            public const string ERR794 = "ERR794";
            public const string ERR795 = "ERR795";
            public const string ERR796 = "ERR796";
            public const string ERR797 = "ERR797";
            public const string ERR798 = "ERR798";
            public const string ERR799 = "ERR799";
            public const string ERR800 = "ERR800";
            public const string ERR803 = "ERR803";
            public const string ERR805 = "ERR805";
            public const string ERR806 = "ERR806";
            public const string ERR807 = "ERR807";
            public const string ERR808 = "ERR808";
            public const string ERR809 = "ERR809";
            public const string ERR810 = "ERR810";
            public const string ERR811 = "ERR811";
            public const string ERR812 = "ERR812";
            public const string ERR813 = "ERR813";
            public const string ERR814 = "ERR814";
            public const string ERR815 = "ERR815";
            public const string ERR816 = "ERR816";
            public const string ERR817 = "ERR817";
            public const string ERR818 = "ERR818";
            public const string ERR819 = "ERR819";
            public const string ERR820 = "ERR820";
            public const string ERR821 = "ERR821";
            public const string ERR822 = "ERR822";
            public const string ERR823 = "ERR823";
            public const string ERR824 = "ERR824";
            public const string ERR825 = "ERR825";
            public const string ERR833 = "ERR833";
            public const string ERR841 = "ERR841";
            public const string ERR842 = "ERR842";
            public const string ERR850 = "ERR850";
            public const string ERR851 = "ERR851";
            public const string ERR852 = "ERR852";
            public const string ERR853 = "ERR853";
            public const string ERR855 = "ERR855";
            public const string ERR856 = "ERR856";
            public const string ERR858 = "ERR858";
            public const string ERR859 = "ERR859";
            public const string ERR860 = "ERR860";
            public const string ERR864 = "ERR864";
            public const string ERR866 = "ERR866";
            public const string ERR867 = "ERR867";
            public const string ERR868 = "ERR868";
            public const string ERR869 = "ERR869";
            public const string ERR873 = "ERR873";
            public const string ERR874 = "ERR874";
            public const string ERR877 = "ERR877";
            public const string ERR878 = "ERR878";
            public const string ERR879 = "ERR879";
            public const string ERR880 = "ERR880";
            public const string ERR881 = "ERR881";
            public const string ERR882 = "ERR882";
            public const string ERR883 = "ERR883";
            public const string ERR888 = "ERR888";
            public const string ERR892 = "ERR892";
            public const string ERR893 = "ERR893";
            public const string ERR894 = "ERR894";
            public const string ERR895 = "ERR895";
            public const string ERR896 = "ERR896";
            public const string ERR897 = "ERR897";
            public const string ERR899 = "ERR899";
            public const string ERR903 = "ERR903";
            public const string ERR905 = "ERR905";
            public const string ERR906 = "ERR906";
            public const string ERR907 = "ERR907";
            public const string ERR908 = "ERR908";
            public const string ERR909 = "ERR909";
            public const string ERR90Q = "ERR90Q";
            public const string ERR910 = "ERR910";
            public const string ERR911 = "ERR911";
            public const string ERR912 = "ERR912";
            public const string ERR913 = "ERR913";
            public const string ERR914 = "ERR914";
            public const string ERR915 = "ERR915";
            public const string ERR916 = "ERR916";
            public const string ERR917 = "ERR917";
            public const string ERR918 = "ERR918";
            public const string ERR923 = "ERR923";
            public const string ERR924 = "ERR924";
            public const string ERR925 = "ERR925";
            public const string ERR926 = "ERR926";
            public const string ERR928 = "ERR928";
            public const string ERR929 = "ERR929";
            public const string ERR930 = "ERR930";
            public const string ERR931 = "ERR931";
            public const string ERR932 = "ERR932";
            public const string ERR933 = "ERR933";
            public const string ERR934 = "ERR934";
            public const string ERR935 = "ERR935";
            public const string ERR936 = "ERR936";
            public const string ERR937 = "ERR937";
            public const string ERR938 = "ERR938";
            public const string ERR939 = "ERR939";
            public const string ERR940 = "ERR940";
            public const string ERR941 = "ERR941";
            public const string ERR942 = "ERR942";
            public const string ERR943 = "ERR943";
            public const string ERR944 = "ERR944";
            public const string ERR945 = "ERR945";
            public const string ERR946 = "ERR946";
            public const string ERR947 = "ERR947";
            public const string ERR948 = "ERR948";
            public const string ERR949 = "ERR949";
            public const string ERR950 = "ERR950";
            public const string ERR951 = "ERR951";
            public const string ERR952 = "ERR952";
            public const string ERR953 = "ERR953";
            public const string ERR954 = "ERR954";
            public const string ERR955 = "ERR955";
            public const string ERR956 = "ERR956";
            public const string ERR957 = "ERR957";
            public const string ERR958 = "ERR958";
            public const string ERR959 = "ERR959";
            public const string ERR963 = "ERR963";
            public const string ERR964 = "ERR964";
            public const string ERR965 = "ERR965";
            public const string ERR966 = "ERR966";
            public const string ERR967 = "ERR967";
            public const string ERR968 = "ERR968";
            public const string ERR969 = "ERR969";
            public const string ERR971 = "ERR971";
            public const string ERR976 = "ERR976";
            public const string ERR977 = "ERR977";
            public const string ERR978 = "ERR978";
            public const string ERR979 = "ERR979";
            public const string ERR980 = "ERR980";
            public const string ERR981 = "ERR981";
            public const string ERR982 = "ERR982";
            public const string ERR983 = "ERR983";
            public const string ERR984 = "ERR984";
            public const string ERR985 = "ERR985";
            public const string ERR986 = "ERR986";
            public const string ERR987 = "ERR987";
            public const string ERR988 = "ERR988";
            public const string ERR989 = "ERR989";
            public const string ERR990 = "ERR990";
            public const string ERR991 = "ERR991";
            public const string ERR992 = "ERR992";
            public const string ERR993 = "ERR993";
            public const string ERR994 = "ERR994";
            public const string ERR995 = "ERR995";
            public const string ERR996 = "ERR996";
            public const string ERR997 = "ERR997";
            public const string ERR998 = "ERR998";
            public const string ERR999 = "ERR999";
            public const string ERRA0F = "ERRA0F";
            public const string ERRA0G = "ERRA0G";
            public const string ERRA1A = "ERRA1A";
            public const string ERRA1B = "ERRA1B";
            public const string ERRA1C = "ERRA1C";
            public const string ERRA1F = "ERRA1F";
            public const string ERRA1G = "ERRA1G";
            public const string ERRA1H = "ERRA1H";
            public const string ERRA1J = "ERRA1J";
            public const string ERRA2A = "ERRA2A";
            public const string ERRA35 = "ERRA35";
            public const string ERRA36 = "ERRA36";
            public const string ERRA37 = "ERRA37";
            public const string ERRA38 = "ERRA38";
            public const string ERRA41 = "ERRA41";
            public const string ERRA46 = "ERRA46";
            public const string ERRA49 = "ERRA49";
            public const string ERRA51 = "ERRA51";
            public const string ERRA53 = "ERRA53";
            public const string ERRA54 = "ERRA54";
            public const string ERRA55 = "ERRA55";
            public const string ERRA56 = "ERRA56";
            public const string ERRA57 = "ERRA57";
            public const string ERRA58 = "ERRA58";
            public const string ERRA59 = "ERRA59";
            public const string ERRA5A = "ERRA5A";
            public const string ERRA61 = "ERRA61";
            public const string ERRA63 = "ERRA63";
            public const string ERRA64 = "ERRA64";
            public const string ERRA65 = "ERRA65";
            public const string ERRA66 = "ERRA66";
            public const string ERRA67 = "ERRA67";
            public const string ERRA68 = "ERRA68";
            public const string ERRA69 = "ERRA69";
            public const string ERRA70 = "ERRA70";
            public const string ERRA71 = "ERRA71";
            public const string ERRA72 = "ERRA72";
            public const string ERRA73 = "ERRA73";
            public const string ERRA75 = "ERRA75";
            public const string ERRA76 = "ERRA76";
            public const string ERRA77 = "ERRA77";
            public const string ERRA92 = "ERRA92";
            public const string ERRA97 = "ERRA97";
            public const string ERRB00 = "ERRB00";
            public const string ERRB02 = "ERRB02";
            public const string ERRB07 = "ERRB07";
            public const string ERRB1A = "ERRB1A";
            public const string ERRB29 = "ERRB29";
            public const string ERRB2A = "ERRB2A";
            public const string ERRB32 = "ERRB32";
            public const string ERRB33 = "ERRB33";
            public const string ERRB34 = "ERRB34";
            public const string ERRB35 = "ERRB35";
            public const string ERRB37 = "ERRB37";
            public const string ERRB38 = "ERRB38";
            public const string ERRB41 = "ERRB41";
            public const string ERRB42 = "ERRB42";
            public const string ERRB43 = "ERRB43";
            public const string ERRB46 = "ERRB46";
            public const string ERRB47 = "ERRB47";
            public const string ERRB48 = "ERRB48";
            public const string ERRB49 = "ERRB49";
            public const string ERRB50 = "ERRB50";
            public const string ERRB71 = "ERRB71";
            public const string ERRC00 = "ERRC00";
            public const string ERRC34 = "ERRC34";
            public const string ERRDC1 = "ERRDC1";
            public const string ERRDC2 = "ERRDC2";
            public const string ERRDC4 = "ERRDC4";
            public const string ERRDC5 = "ERRDC5";
            public const string ERRDC6 = "ERRDC6";
            public const string ERRDC9 = "ERRDC9";
            public const string ERRDCB = "ERRDCB";
            public const string ERRE11 = "ERRE11";
            public const string ERRE14 = "ERRE14";
            public const string ERRE18 = "ERRE18";
            public const string ERRE19 = "ERRE19";
            public const string ERRE20 = "ERRE20";
            public const string ERRE36 = "ERRE36";
            public const string ERRE50 = "ERRE50";
            public const string ERRE51 = "ERRE51";
            public const string ERRE56 = "ERRE56";
            public const string ERRE57 = "ERRE57";
            public const string ERRE59 = "ERRE59";
            public const string ERRE71 = "ERRE71";
            public const string ERRE73 = "ERRE73";
            public const string ERRE74 = "ERRE74";
            public const string ERRE75 = "ERRE75";
            public const string ERRE76 = "ERRE76";
            public const string ERRE77 = "ERRE77";
            public const string ERRE78 = "ERRE78";
            public const string ERRE79 = "ERRE79";
            public const string ERRE80 = "ERRE80";
            public const string ERRE81 = "ERRE81";
            public const string ERRE82 = "ERRE82";
            public const string ERRE86 = "ERRE86";
            public const string ERRE95 = "ERRE95";
            public const string ERRE97 = "ERRE97";
            public const string ERREV1 = "ERREV1";
            public const string ERREV2 = "ERREV2";
            public const string ERREV5 = "ERREV5";
            public const string ERREV9 = "ERREV9";
            public const string ERREVA = "ERREVA";
            public const string ERRF14 = "ERRF14";
            public const string ERRF19 = "ERRF19";
            public const string ERRF41 = "ERRF41";
            public const string ERRF43 = "ERRF43";
            public const string ERRF44 = "ERRF44";
            public const string ERRF45 = "ERRF45";
            public const string ERRF46 = "ERRF46";
            public const string ERRF48 = "ERRF48";
            public const string ERRF50 = "ERRF50";
            public const string ERRF51 = "ERRF51";
            public const string ERRF54 = "ERRF54";
            public const string ERRF60 = "ERRF60";
            public const string ERRF62 = "ERRF62";
            public const string ERRF65 = "ERRF65";
            public const string ERRF66 = "ERRF66";
            public const string ERRF70 = "ERRF70";
            public const string ERRF72 = "ERRF72";
            public const string ERRF73 = "ERRF73";
            public const string ERRF75 = "ERRF75";
            public const string ERRF76 = "ERRF76";
            public const string ERRF85 = "ERRF85";
            public const string ERRF92 = "ERRF92";
            public const string ERRF93 = "ERRF93";
            public const string ERRF96 = "ERRF96";
            public const string ERRFN1 = "ERRFN1";
            public const string ERRFN2 = "ERRFN2";
            public const string ERRFN3 = "ERRFN3";
            public const string ERRH08 = "ERRH08";
            public const string ERRH20 = "ERRH20";
            public const string ERRH21 = "ERRH21";
            public const string ERRHH2 = "ERRHH2";
            public const string ERRI00 = "ERRI00";
            public const string ERRI01 = "ERRI01";
            public const string ERRI02 = "ERRI02";
            public const string ERRI04 = "ERRI04";
            public const string ERRI23 = "ERRI23";
            public const string ERRI35 = "ERRI35";
            public const string ERRI37 = "ERRI37";
            public const string ERRI40 = "ERRI40";
            public const string ERRI60 = "ERRI60";
            public const string ERRI61 = "ERRI61";
            public const string ERRI62 = "ERRI62";
            public const string ERRI63 = "ERRI63";
            public const string ERRI64 = "ERRI64";
            public const string ERRI65 = "ERRI65";
            public const string ERRI66 = "ERRI66";
            public const string ERRI67 = "ERRI67";
            public const string ERRI68 = "ERRI68";
            public const string ERRI69 = "ERRI69";
            public const string ERRI70 = "ERRI70";
            public const string ERRI71 = "ERRI71";
            public const string ERRI72 = "ERRI72";
            public const string ERRI73 = "ERRI73";
            public const string ERRI74 = "ERRI74";
            public const string ERRI75 = "ERRI75";
            public const string ERRI76 = "ERRI76";
            public const string ERRI77 = "ERRI77";
            public const string ERRI78 = "ERRI78";
            public const string ERRII2 = "ERRII2";
            public const string ERRII3 = "ERRII3";
            public const string ERRK73 = "ERRK73";
            public const string ERRM25 = "ERRM25";
            public const string ERRP87 = "ERRP87";
            public const string ERRQ33 = "ERRQ33";
            public const string ERRR13 = "ERRR13";
            public const string ERRR14 = "ERRR14";
            public const string ERRS0A = "ERRS0A";
            public const string ERRS0B = "ERRS0B";
            public const string ERRS0C = "ERRS0C";
            public const string ERRS0D = "ERRS0D";
            public const string ERRS0E = "ERRS0E";
            public const string ERRS0F = "ERRS0F";
            public const string ERRS0G = "ERRS0G";
            public const string ERRS0H = "ERRS0H";
            public const string ERRS0I = "ERRS0I";
            public const string ERRS0J = "ERRS0J";
            public const string ERRS0M = "ERRS0M";
            public const string ERRS0N = "ERRS0N";
            public const string ERRS0O = "ERRS0O";
            public const string ERRS0P = "ERRS0P";
            public const string ERRS0Q = "ERRS0Q";
            public const string ERRS0S = "ERRS0S";
            public const string ERRT0A = "ERRT0A";
            public const string ERRT0B = "ERRT0B";
            public const string ERRT0C = "ERRT0C";
            public const string ERRT0D = "ERRT0D";
            public const string ERRT0E = "ERRT0E";
            public const string ERRT95 = "ERRT95";
            public const string ERRT99 = "ERRT99";
            public const string ERRU45 = "ERRU45";
            public const string ERRU46 = "ERRU46";
            public const string ERRU77 = "ERRU77";
            public const string ERRV29 = "ERRV29";
            public const string ERRV32 = "ERRV32";
            public const string ERRV35 = "ERRV35";
            public const string ERRV38 = "ERRV38";
            public const string ERRV3P = "ERRV3P";
            public const string ERRV3S = "ERRV3S";
            public const string ERRV4A = "ERRV4A";
            public const string ERRV4B = "ERRV4B";
            public const string ERRV4C = "ERRV4C";
            public const string ERRV57 = "ERRV57";
            public const string ERRV81 = "ERRV81";
            public const string ERRW30 = "ERRW30";
            public const string ERRY03 = "ERRY03";
            public const string ERRY04 = "ERRY04";
            public const string ERRY05 = "ERRY05";
            public const string ERRY09 = "ERRY09";
            public const string ERRY31 = "ERRY31";
            public const string ERRY38 = "ERRY38";
            public const string ERRY39 = "ERRY39";
            public const string ERRY3A = "ERRY3A";
            public const string ERRY3B = "ERRY3B";
            public const string ERRY3C = "ERRY3C";
            public const string ERRY40 = "ERRY40";
            public const string ERRY41 = "ERRY41";
            public const string ERRY42 = "ERRY42";
            public const string ERRY43 = "ERRY43";
            public const string ERRY46 = "ERRY46";
            public const string ERRY50 = "ERRY50";
            public const string ERRY51 = "ERRY51";
            public const string ERRY52 = "ERRY52";
            public const string ERRY53 = "ERRY53";
            public const string ERRY54 = "ERRY54";
            public const string ERRY55 = "ERRY55";
            public const string ERRY56 = "ERRY56";
            public const string ERRY57 = "ERRY57";
            public const string ERRY58 = "ERRY58";
            public const string ERRY59 = "ERRY59";
            public const string ERRY60 = "ERRY60";
            public const string WRN003 = "WRN003";
            public const string WRN007 = "WRN007";
            public const string WRN008 = "WRN008";
            public const string WRN009 = "WRN009";
            public const string WRN010 = "WRN010";
            public const string WRN013 = "WRN013";
            public const string WRN014 = "WRN014";
            public const string WRN015 = "WRN015";
            public const string WRN101 = "WRN101";
            public const string WRN102 = "WRN102";
            public const string WRN103 = "WRN103";
            public const string WRN104 = "WRN104";
            public const string WRN107 = "WRN107";
            public const string WRN108 = "WRN108";
            public const string WRN110 = "WRN110";
            public const string WRN112 = "WRN112";
            public const string WRN113 = "WRN113";
            public const string WRN114 = "WRN114";
            public const string WRN115 = "WRN115";
            public const string WRN116 = "WRN116";
            public const string WRN117 = "WRN117";
            public const string WRN118 = "WRN118";
            public const string WRN119 = "WRN119";
            public const string WRN120 = "WRN120";
            public const string WRN121 = "WRN121";
            public const string WRN122 = "WRN122";
            public const string WRN123 = "WRN123";
            public const string WRN124 = "WRN124";
            public const string WRN125 = "WRN125";
            public const string WRN126 = "WRN126";
            public const string WRN127 = "WRN127";
            public const string WRN128 = "WRN128";
            public const string WRN129 = "WRN129";
            public const string WRN130 = "WRN130";
            public const string WRN131 = "WRN131";
            public const string WRN132 = "WRN132";
            public const string WRN133 = "WRN133";
            public const string WRN134 = "WRN134";
            public const string WRN135 = "WRN135";
            public const string WRN142 = "WRN142";
            public const string WRN145 = "WRN145";
            public const string WRN150 = "WRN150";
            public const string WRN153 = "WRN153";
            public const string WRN154 = "WRN154";
            public const string WRN156 = "WRN156";
            public const string WRN157 = "WRN157";
            public const string WRN158 = "WRN158";
            public const string WRN159 = "WRN159";
            public const string WRN160 = "WRN160";
            public const string WRN161 = "WRN161";
            public const string WRN162 = "WRN162";
            public const string WRN163 = "WRN163";
            public const string WRN164 = "WRN164";
            public const string WRN19B = "WRN19B";
            public const string WRN275 = "WRN275";
            public const string WRN276 = "WRN276";
            public const string WRN277 = "WRN277";
            public const string WRN278 = "WRN278";
            public const string WRN279 = "WRN279";
            public const string WRN280 = "WRN280";
            public const string WRN291 = "WRN291";
            public const string WRN29B = "WRN29B";
            public const string WRN300 = "WRN300";
            public const string WRN303 = "WRN303";
            public const string WRN350 = "WRN350";
            public const string WRN611 = "WRN611";
            public const string WRN613 = "WRN613";
            public const string WRN615 = "WRN615";
            public const string WRN616 = "WRN616";
            public const string WRN820 = "WRN820";
            public const string WRN821 = "WRN821";
            public const string WRN943 = "WRN943";
            public const string WRN944 = "WRN944";
            public const string WRN954 = "WRN954";
            public const string WRNA1A = "WRNA1A";
            public const string WRNA1B = "WRNA1B";
            public const string WRNA1C = "WRNA1C";
            public const string WRNA2A = "WRNA2A";
            public const string WRNA6A = "WRNA6A";
            public const string WRNA8A = "WRNA8A";
            public const string WRNA9A = "WRNA9A";
            public const string WRNI33 = "WRNI33";
            /// <summary>
            /// Keys from here on are appended out of sequence. ERR430 follows WRNI33 and ERR234
            /// follows WRN436, so a missing key may be present further down rather than in numeric
            /// position.
            /// </summary>
            public const string ERR430 = "ERR430";
            public const string ERR469 = "ERR469";
            public const string ERRK68 = "ERRK68";
            public const string ERRK7A = "ERRK7A";
            public const string ERRKW4 = "ERRKW4";
            public const string ERRT31 = "ERRT31";
            public const string ERRT32 = "ERRT32";
            public const string WRN436 = "WRN436";
            public const string ERR234 = "ERR234";
            public const string ERR235 = "ERR235";
            public const string ERR403 = "ERR403";
            public const string ERR425 = "ERR425";
            public const string ERRA1K = "ERRA1K";
            public const string ERRE22 = "ERRE22";
            public const string ERRE25 = "ERRE25";
            public const string ERRE26 = "ERRE26";
            public const string ERRE27 = "ERRE27";
            public const string ERRE28 = "ERRE28";
            public const string ERRE29 = "ERRE29";
            public const string ERRE30 = "ERRE30";
            public const string ERRE47 = "ERRE47";
            public const string ERRE48 = "ERRE48";
            public const string ERRE49 = "ERRE49";
            public const string ERRE52 = "ERRE52";
            public const string ERRE55 = "ERRE55";
            public const string ERRE58 = "ERRE58";
            public const string ERRE61 = "ERRE61";
            public const string ERRE62 = "ERRE62";
            public const string ERRE63 = "ERRE63";
            public const string ERRE64 = "ERRE64";
            public const string ERRE65 = "ERRE65";
            public const string ERRE66 = "ERRE66";
            public const string ERRE67 = "ERRE67";
            public const string ERRE72 = "ERRE72";
            public const string ERRE84 = "ERRE84";
            public const string ERRE88 = "ERRE88";
            public const string ERRE89 = "ERRE89";
            public const string ERRE92 = "ERRE92";
            public const string ERRE93 = "ERRE93";
            public const string ERRE94 = "ERRE94";
            public const string ERRF55 = "ERRF55";
            public const string ERRF57 = "ERRF57";
            public const string ERRF68 = "ERRF68";
            public const string ERRF69 = "ERRF69";
            public const string ERRK0O = "ERRK0O";
            public const string ERRKZ7 = "ERRKZ7";
            public const string ERRKZ8 = "ERRKZ8";
            public const string ERRKZ9 = "ERRKZ9";
            public const string ERRL2M = "ERRL2M";
            public const string ERRL2O = "ERRL2O";
            public const string ERRT44 = "ERRT44";
            public const string WRN152 = "WRN152";
            public const string WRN155 = "WRN155";
            public const string WRNS0R = "WRNS0R";
            public const string ERRC59 = "ERRC59";
            public const string ERRK75 = "ERRK75";
            public const string ERRV61 = "ERRV61";
            /// <summary>
            /// ERRNOTFOUND and the LCSGEN keys do not follow the six-character ERR or WRN pattern,
            /// so any length or prefix check on these keys must allow for them.
            /// </summary>
            public const string ERRNOTFOUND = "ERRNOTFOUND";
            public const string LCSGEN01 = "LCSGEN01";
            public const string LCSGEN02 = "LCSGEN02";
            public const string LCSGEN03 = "LCSGEN03";
        }
        #endregion LcsErrorMessages

        #region LetterTemplateStatus
        /// <summary>
        /// Letter template statuses: A approved, R rejected, P pending and D delete.
        /// </summary>
        public static class LetterTemplateStatus
        {
            public const string APPROVED = "A";
            public const string REJECTED = "R";
            public const string PENDING = "P";
            public const string DELETE = "D";
        }
        #endregion LetterTemplateStatus

        #region MessageType
        /// <summary>
        /// Message severities with explicit values 0 to 3. None is 3, not 0, so
        /// default(MessageType) is Error.
        /// </summary>
        public enum MessageType
        {
            Error = 0,
            Warning = 1,
            OverridableError = 2,
            None = 3
        }
        #endregion MessageType

        #region Rooll
        /// <summary>
        /// Role names: MANAGER holds Manager in mixed case, while ADMIN and CLERK are upper case.
        /// Rooll is the class name as declared.
        /// </summary>
        public static class Rooll
        {
            public const string MANAGER = "Manager";
            public const string ADMIN = "ADMIN";
            public const string CLERK = "CLERK";
        }
        #endregion Rooll

        #region TemplateCategory
        /// <summary>
        /// Template categories of two or three letters. Configuration is XC here but X in
        /// TemplateType, so the two sets are not interchangeable.
        /// </summary>
        public static class TemplateCategory
        {
            public const string SaveOnly = "SO";
            public const string AdobeForms = "ADB";
            public const string Admin = "ADM";
            public const string Configuration = "XC";
        }
        #endregion TemplateCategory

        #region TemplateType
        /// <summary>
        /// One-letter template types: C for the report kind, E email text, P pdf and X
        /// configuration.
        /// </summary>
        public static class TemplateType
        {
            public const string CrystalReport = "C";
            public const string EmailTemplateTxt = "E";
            public const string PDF = "P";
            public const string Configuration = "X";
        }
        #endregion TemplateType

        #region UserStatus
        /// <summary>
        /// User statuses are A and I, the same letters as ACTIVE_CD and INACTIVE_CD.
        /// </summary>
        public static class UserStatus
        {
            public const string ACTIVE = "A";
            public const string INACTIVE = "I";
        }

        #endregion UserStatus
        #region UserTypes
        public static class UserTypes
        {
            public const string Internal = "I";
            public const string Web = "W";
        }
        #endregion UserTypes

        #region aSearchCols

        #region Search Table column names

        /// <summary>
        /// Search column names. Every value equals its member name, mostly upper case with
        /// underscores, while a few are mixed case, such as SrvcFeeType and CdExpDt, and
        /// case-sensitive matching must use them as written.
        /// </summary>
        public static class aColumns
        {
            public const string CAN = "CAN";
            public const string CREATE_USERID = "CREATE_USERID";
            public const string CREATE_TS = "CREATE_TS";
            public const string OFFICE_ID = "OFFICE_ID";
            public const string BUS_NAME = "BUS_NAME";
            public const string PERMIT_EFF_DT = "PERMIT_EFF_DT";
            public const string PERMIT_EFF_DT1 = "PERMIT_EFF_DT1";
            public const string PERMIT_EXP_DT = "PERMIT_EXP_DT";
            public const string PROGRAM_TXN_DATA = "PROGRAM_TXN_DATA";
            public const string EFF_DT = "EFF_DT";
            public const string EXP_DT = "EXP_DT";
            public const string ALERT_LEVEL = "ALERT_LEVEL";
            public const string PARENT_RIN = "PARENT_RIN";
            public const string BN = "BN";
            public const string NSC = "NSC";
            public const string CLIENT_APP_TYPE = "CLIENT_APP_TYPE";
            public const string CLIENT_STATUS = "CLIENT_STATUS";
            public const string PERMIT_ISSUE_TS = "PERMIT_ISSUE_TS";
            public const string VIN_ID = "VIN_ID";
            public const string MAKE = "MAKE";
            public const string MODEL_CCYY = "MODEL_CCYY";
            public const string INVOICE_NBR = "INVOICE_NBR";
            public const string INVOICE_ADJ_AMT_USD = "INVOICE_ADJ_AMT_USD";
            public const string INVOICE_DT = "INVOICE_DT";
            public const string TIN = "TIN";
            public const string USDOT_NBR = "USDOT_NBR";
            public const string STATUS_IND = "STATUS_IND";
            public const string REG_TYPE = "REG_TYPE";
            public const string CONTACT_NAME = "CONTACT_NAME";
            public const string EMAIL_ADDR = "EMAIL_ADDR";
            public const string SRVC_PRVDR_F = "SRVC_PRVDR_F";
            public const string REQUEST_TYPE = "REQUEST_TYPE";
            public const string PERMIT_TYPE = "PERMIT_TYPE";
            public const string PERMIT_CATEORY = "PERMIT_CATEORY";
            public const string PERMIT_NAME = "PERMIT_NAME";
            public const string PERMIT_NAME_F = "PERMIT_NAME_F";
            public const string PERMIT_CODE = "PERMIT_CODE";
            public const string PERMIT_VERSION = "PERMIT_VERSION";
            public const string EFFECTIVE_DATE = "EFFECTIVE_DATE";
            public const string EXPIRATION_DATE = "EXPIRATION_DATE";
            public const string PREVIOUS_PERMIT_NBR = "PREVIOUS_PERMIT_NBR";
            public const string PERMIT_NBR = "PERMIT_NBR";
            public const string PERMIT_CCYY = "PERMIT_CCYY";
            public const string PERMIT_STATUS = "PERMIT_STATUS";
            public const string SUP_TYPE_IND = "SUP_TYPE_IND";
            public const string SUP_TYPE_DESC = "SUP_TYPE_DESC";
            public const string UNIT_NBR = "UNIT_NBR";
            public const string MODEL_MAKE_IND = "MODEL_MAKE_IND";
            public const string PLATE_NBR = "PLATE_NBR";
            public const string SUP_NBR = "SUP_NBR";
            public const string PERMIT_ISSUE_DT = "PERMIT_ISSUE_DT";
            public const string SUP_STAT_IND = "SUP_STAT_IND";
            public const string DBA_NAME = "DBA_NAME";
            public const string CITY = "CITY";
            public const string JUR = "JUR";
            public const string CITY_M = "CITY_M";
            public const string JUR_M = "JUR_M";
            public const string LOC_NBR = "LOC_NBR";
            public const string RETURN_YEAR = "RETURN_YEAR";
            public const string RETURN_QTR = "RETURN_QTR";
            public const string FUEL_TYPE = "FUEL_TYPE";
            public const string QTR_STATUS = "QTR_STATUS";
            public const string AMENDMENT_NBR = "AMENDMENT_NBR";
            public const string LAST_CALC_DT = "LAST_CALC_DT";
            public const string INVOICE_AMT_DUE_USD = "INVOICE_AMT_DUE_USD";
            public const string SrvcFeeType = "SrvcFeeType";
            public const string SrvcFeeTypeEffDt = "SrvcFeeTypeEffDt";
            public const string CdExpDt = "CdExpDt";
            public const string SrvcFeeAmt = "SrvcFeeAmt";
            public const string FeeGlCd = "FeeGlCd";
            public const string DEPOSIT_DT = "DEPOSIT_DT";
            public const string BUS_DT = "BUS_DT";
            public const string TotalDepositAmtUSD = "TotalDepositAmtUSD";
            public const string LOC_ID = "LOC_ID";
            public const string ACCOUNT_NBR = "ACCOUNT_NBR";
            public const string FL_EXP_CCYY = "FL_EXP_CCYY";
            public const string SIZE_F = "SIZE_F";
            public const string TOTAL_UNITS = "TOTAL_UNITS";
            public const string MLG_Q = "MLG_Q";
            public const string AUDIT_CCYY = "AUDIT_CCYY";
            public const string STRATIFICATION_PERC = "STRATIFICATION_PERC";
            public const string APPLICATION = "APPLICATION";
            public const string AUDITOR_NAME = "AUDITOR_NAME";
            public const string WGT_PT = "WGT_PT";
            public const string WORKSTATION_ID = "WORKSTATION_ID";
            public const string END_TS = "END_TS";
            public const string START_TS = "START_TS";
            public const string STATUS = "STATUS";
            public const string BATCH_CD = "BATCH_CD";
            public const string BATCH_ID = "BATCH_ID";
            public const string PERMIT_APP_STATUS = "PERMIT_APP_STATUS";
            public const string APPLICATION_NBR = "APPLICATION_NBR";
            public const string PERMIT_CD = "PERMIT_CD";
            public const string PERMIT_SEQ_NBR = "PERMIT_SEQ_NBR";
            public const string SRVC_LOCATION = "SRVC_LOCATION";
            public const string AC_STAT_IND = "AC_STAT_IND";
            public const string IP_ADDR = "IP_ADDR";
            public const string EXEMPTION_CODE = "EXEMPTION_CODE";
            public const string PROP_VAL = "PROP_VAL";
            public const string LAST_UPD_USERID = "LAST_UPD_USERID";
            public const string PERMIT_EXP_DT1 = "PERMIT_EXP_DT1";
            public const string PERMIT_EXP_DT2="PERMIT_EXP_DT2";
            public const string PERMIT_EXP_DT3="PERMIT_EXP_DT3";
            public const string SEQ_NBR = "SEQ_NBR";
            public const string PERMIT_MM="PERMIT_MM";
            public const string PRIORITY_IND = "PRIORITY_IND";
            public const string WEB_USERID = "WEB_USERID";
            public const string SUBMITTED_DT = "SUBMITTED_DT";
            public const string IMAGEFILE = "IMAGEFILE";
            public const string UID1 = "UID1";
            public const string DUE_DATETIME = "DUE_DATETIME";
            public const string QUEUE_PRIORITY = "QUEUE_PRIORITY";
            public const string ASSIGN_TO_GROUP = "ASSIGN_TO_GROUP";
            public const string ASSIGN_TO_USER = "ASSIGN_TO_USER";
            public const string ADDITIONAL_APPROVER = "ADDITIONAL_APPROVER";
            public const string SRVC_LOC_ID = "SRVC_LOC_ID";
            public const string QUEUE_TYPE = "QUEUE_TYPE";
            public const string PENDING_APPROVAL_COUNT = "PENDING_APPROVAL_COUNT";
            public const string DUE_DATE = "DUE_DATE";
            public const string QUEUE_AGENT = "QUEUE_AGENT";
            public const string LAST_UPD_TS = "LAST_UPD_TS";
            public const string APPROVAL_ORDER = "APPROVAL_ORDER";
            public const string LOAD_DESC = "LOAD_DESC";
            public const string LOAD_DIM = "LOAD_DIM";
            public const string ROUTE = "ROUTE";
            public const string SUBMISSION_DATE = "SUBMISSION_DATE";
            public const string PERMIT_STATUS_DT = "PERMIT_STATUS_DT";
            public const string WIP = "WIP";
            public const string TAG_NAME = "TAG_NAME";

        }
        #endregion Search
        #endregion aSearchCols
    }
}
