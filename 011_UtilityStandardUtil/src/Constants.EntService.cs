/*
 * Gathers the Enterprise payment, batch and report settings, each read through Setting on every
 * access, with StringUtil conversions for the timeout, the weight and the refund amount. Codes for
 * escrow reasons, payment states, return codes, file suffixes and message keys are plain
 * constants, and three dictionaries turn short codes into display names. Report template paths
 * append a fixed relative file name to the Urls:ReportTemplate setting. The AppUtil helpers cover
 * reflection-based dumping and cloning of objects, name joining, TLS selection, path building and
 * exporting a Crystal Reports document to disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace Utility.Standard.Util
{
    /// <summary>The settings, codes and helpers of the Enterprise services (payments, batch jobs, reports).</summary>
    public static partial class Constants
    {
        /// <summary>The value of UtilSettings.DeploymentEnvironmentVariable on the back-office machines, where the gateways answer with test data.</summary>
        public const string BO_ENVIRONMENT_VARIABLE = "BO";

        /// <summary>A Canadian jurisdiction keeps CAD beside USD on every cash drawer screen.</summary>
        public static bool IsCanadianJurisdiction => Setting("UtilSettings:IsCanadianJurisdiction") == "Y";

        /// <summary>
        /// Like IsCanadianJurisdiction, this compares with "Y" using ==, so case matters and "y"
        /// reads as false, unlike Switch, which goes through equalsIgnoreCase.
        /// </summary>
        public static bool ShowThirdPartyGlCodeDistribution => Setting("UtilSettings:ShowThirdPartyGlCodeDistribution") == "Y";

        /// <summary>Intrastate vehicles lighter than this (kg) pay no instalments.</summary>
        public static decimal MinimumWeightForInstallment => StringUtil.ConvertToDecimal(Setting("UtilSettings:MinimumWeightForInstallment"));

        /// <summary>The CVIEW operation codes of the Permit CVIEW baseline job.</summary>
        public static readonly Dictionary<string, string> PermitwOperationCodeDic = new Dictionary<string, string>
        {
            { "PB", "Permit Baseline" }
        };

        /// <summary>
        /// Maps a one-letter payment status to its display text; indexing with a code not listed
        /// throws KeyNotFoundException, so lookups of codes that may be unknown need TryGetValue.
        /// </summary>
        public static readonly Dictionary<string, string> PaymentStatusFullName = new Dictionary<string, string>
        {
            { "B", "BANKED" }, { "D", "DECLINED" }, { "P", "POSTED" }, { "V", "VOIDED" }, { "W", "WAITING" }
        };

        /// <summary>
        /// Application codes to display names; only FTAX and O/O differ from their keys.
        /// </summary>
        public static readonly Dictionary<string, string> ApplicationTypeFullName = new Dictionary<string, string>
        {
            { "IRP", "IRP" }, { "IFTA", "IFTA" }, { "FTAX", "FUEL TAX" }, { "O/O", "OVERSIZE/OVERWEIGHT" }
        };

        public static partial class UtilSettings
        {
            /// <summary>
            /// Converted from text on each read by StringUtil.ConvertToInt; the other entries in
            /// this group stay strings and may be null when missing, except CallE26, which falls
            /// back to "N".
            /// </summary>
            public static int TransactionTimeout => StringUtil.ConvertToInt(Setting("UtilSettings:TransactionTimeout"));
            public static string AllowCardPaymentManually => Setting("UtilSettings:AllowCardPaymentManually");
            public static string CallE26 => Setting("UtilSettings:CallE26") ?? "N";
            public static string LNPSProductName => Setting("UtilSettings:LNPSProductName");
            public static string LNPSPostBack => Setting("UtilSettings:LNPSPostBack");
            public static string TelNoHelp => Setting("UtilSettings:TelNoHelp");
            public static string TelNoHelp_Fr => Setting("UtilSettings:TelNoHelp_Fr");
            public static string AppUrlPathForEmailNotification => Setting("UtilSettings:AppUrlPathForEmailNotification");
            public static string IsTLSConfiguration => Setting("UtilSettings:IsTLSConfiguration");
            public static string CpsPaymentServiceUrl => Setting("UtilSettings:CpsPaymentServiceUrl");
            public static string ReportHeaderEn => Setting("UtilSettings:ReportHeaderEn");
            public static string MaxLimitForExportData => Setting("UtilSettings:MaxLimitForExportData");
            /// <summary>Root of the batch jobs' output; ends with a separator.</summary>
            public static string OutPutPath => Setting("UtilSettings:OutPutPath");
            public static string XmlFileFolderName => Setting("UtilSettings:XmlFileFolderName");
            public static string LogFilesFolderName => Setting("UtilSettings:LogFilesFolderName");
            public static string LogXmlFileName => Setting("UtilSettings:LogXmlFileName");
            public static string logFileName => Setting("UtilSettings:logFileName");
            public static string IsCopySAFERPermitCVIEWDailyBaseLineXmlFile => Setting("UtilSettings:IsCopySAFERPermitCVIEWDailyBaseLineXmlFile");
            public static string SAFERPermitCVIEWBaselineXmlFileFolderName => Setting("UtilSettings:SAFERPermitCVIEWBaselineXmlFileFolderName");
            /// <summary>
            /// Both are returned as text; nothing here converts them to numbers.
            /// </summary>
            public static string EmailBlastSleepMinute => Setting("UtilSettings:EmailBlastSleepMinute");
            public static string EmailBlastCountForSleep => Setting("UtilSettings:EmailBlastCountForSleep");
            /// <summary>The sender and the pickup folder of the e-mails (MailSender).</summary>
            public static string EmailFrom => Setting("UtilSettings:EmailFrom");
            public static string EmailPickupDirectory => Setting("UtilSettings:EmailPickupDirectory");
            /// <summary>Where the batch jobs' outcomes are e-mailed.</summary>
            public static string BatchNotificationEmail => Setting("UtilSettings:BatchNotificationEmail");
        }

        public static partial class IrpSettings
        {
            /// <summary>
            /// Parsed with StringUtil.ConvertToDecimal on each read, as MinimumWeightForInstallment
            /// is.
            /// </summary>
            public static decimal MinimumRefundAmount => StringUtil.ConvertToDecimal(Setting("IrpSettings:MinimumRefundAmount"));
            public static string WaterMarkTxt => Setting("IrpSettings:WaterMarkTxt");
        }

        public static class ReportFolderPath
        {
            /// <summary>
            /// Each path is a separate setting under ReportFolderPath:Enterprise, except
            /// SelfRegistrationFilePath, which sits one level up under ReportFolderPath.
            /// </summary>
            public static class Enterprise
            {
                /// <summary>Folders of the exported reports; each ends with a separator.</summary>
                public static string DepositInfoPdfPath => Setting("ReportFolderPath:Enterprise:DepositInfoPdfPath");
                public static string CCPaymentReportFilePath => Setting("ReportFolderPath:Enterprise:CCPaymentReportFilePath");
                public static string CredentialPath => Setting("ReportFolderPath:Enterprise:CredentialPath");
                public static string CashDrawerReportPath => Setting("ReportFolderPath:Enterprise:CashDrawerReportPath");

                /// <summary>Folder of the self-registration uploads (setting ReportFolderPath:SelfRegistrationFilePath).</summary>
                public static string SelfRegistrationFilePath => Setting("ReportFolderPath:SelfRegistrationFilePath");
            }
        }

        public static class Urls
        {
            public static class CrystalRepots
            {
                /// <summary>
                /// The template path is plain concatenation, so the Urls:ReportTemplate setting
                /// must end in its own slash; a missing setting concatenates as empty and leaves
                /// only the relative "EnterpriseReport/..." path.
                /// </summary>
                public static string DepositInfo => Setting("Urls:ReportTemplate") + "EnterpriseReport/DepostInfo.rpt";
                public static string DepositInfoForUSD => Setting("Urls:ReportTemplate") + "EnterpriseReport/DepostInfoForUsd.rpt";
                public static string CCPaymentReport => Setting("Urls:ReportTemplate") + "EnterpriseReport/CCPaymentReport.rpt";
                public static string TransactionEnquiry => Setting("Urls:ReportTemplate") + "EnterpriseReport/TransactionEnquiry.rpt";
                public static string VehicleByGL => Setting("Urls:ReportTemplate") + "EnterpriseReport/VehicleByGL.rpt";
                public static string ChequeDetails => Setting("Urls:ReportTemplate") + "EnterpriseReport/ChequeDetails.rpt";
                public static string CashDrawerHold => Setting("Urls:ReportTemplate") + "EnterpriseReport/CashDrawerHold.rpt";
                public static string CCPayToBank => Setting("Urls:ReportTemplate") + "EnterpriseReport/CCPayToBank.rpt";
                public static string DepositAnalysis => Setting("Urls:ReportTemplate") + "EnterpriseReport/DepositAnalysis.rpt";
            }
        }

        public static class EntBatchProcessCode
        {
            public const string PERMIT_CVIEW_BASELINE = "PCB";
        }

        public static class ReturnCode
        {
            /// <summary>
            /// NoError is 0 and Error is 1, the same convention as a process exit code.
            /// </summary>
            public const int NoError = 0;
            public const int Error = 1;
        }

        public static class FileFormats
        {
            public const string TXT = ".txt";
        }

        /// <summary>Keys of the message catalog (UtilSettings.ApplicationMessages).</summary>
        public static partial class ErrorMessages
        {
            /// <summary>
            /// Each constant's value equals its own name; the message text itself comes from the
            /// catalog.
            /// </summary>
            public const string IRPVEH397 = "IRPVEH397";
            public const string ENTPAY203 = "ENTPAY203";
            public const string ENTPAY206 = "ENTPAY206";
            public const string GEN1355 = "GEN1355";
            public const string ENTCLT64 = "ENTCLT64";
            public const string ENTCLT74 = "ENTCLT74";
            public const string ENTCLT76 = "ENTCLT76";
            public const string ENTCLT174 = "ENTCLT174";
            public const string ENTCLT179 = "ENTCLT179";
            public const string ENTCLT187 = "ENTCLT187";
            public const string ENTCLT192 = "ENTCLT192";
            public const string ENTCLT207 = "ENTCLT207";
            public const string GEN1225 = "GEN1225";
            public const string IRPERRCORR72 = "IRPERRCORR72";
            public const string IRPERRCORR73 = "IRPERRCORR73";
            public const string IRPERRCORR74 = "IRPERRCORR74";
            public const string IRPERRCORR76 = "IRPERRCORR76";
            public const string IRPERRCORR77 = "IRPERRCORR77";
            public const string IRPERRCORR78 = "IRPERRCORR78";
            public const string IRPERRCORR79 = "IRPERRCORR79";
            public const string IRPERRCORR80 = "IRPERRCORR80";
            public const string IRPERRCORR81 = "IRPERRCORR81";
            public const string IRPERRCORR82 = "IRPERRCORR82";
        }

        public static class EscrowReasonCodes
        {
            public const string PAYMENT_COLLECTION = "PACOL";
            public const string PAYMENT_COLLECTION_CONSUME = "PACOC";
            public const string NEGATIVE_PAYMENT = "NEGPA";
            public const string AUDIT = "AUDIT";
        }

        public static class paymentStatusInd
        {
            /// <summary>
            /// The stored codes are three letters; compare against these values, since member names
            /// such as AVIALABLE and Consumed differ from them.
            /// </summary>
            public const string AVIALABLE = "AVL";
            public const string PENDING = "PND";
            public const string Consumed = "CON";
        }

        public static class RefundTransType
        {
            public const string REFUND = "REF";
        }

        public static class InvoiceStatus
        {
            public const string PAID = "P";
        }

        public static class NotificationType
        {
            public const string PrePaid = "PREPAID";
            public const string PrePaidForOO = "PREPAIDOO";
        }

        public static class ProgArea
        {
            public const string PAY = "PAY";
        }

        /// <summary>The suffixes of the reports' files and of the files a carrier may upload.</summary>
        public static class CredentialFileSuffix
        {
            /// <summary>
            /// Each suffix carries its leading dot, so it is appended directly, as
            /// getReportFileName does with its suffix argument.
            /// </summary>
            public const string PDF = ".pdf";
            public const string XLS = ".xlsx";
            public const string JPG = ".jpg";
            public const string JPEG = ".jpeg";
            public const string GIF = ".gif";
            public const string BMP = ".bmp";
            public const string PNG = ".png";
        }

        public static class LanguagePreferences
        {
            public const string ENGLISH = "E";
        }

        public static partial class AppUtil
        {
            /// <summary>The public properties of an object as "Name=value;" pairs (for logs and the trans log).</summary>
            public static string InvokeMethods(object value)
            {
                // A null object gives an empty string rather than an exception.
                if (value == null)
                    return string.Empty;
                StringBuilder text = new StringBuilder();
                // Every public property is read, static ones included, in the order reflection
                // returns, which is not guaranteed; Convert.ToString writes a null value as empty,
                // so an object with Id 5 and a null Name gives "Id=5;Name=;".
                foreach (PropertyInfo property in value.GetType().GetProperties())
                    text.Append(property.Name).Append('=').Append(Convert.ToString(property.GetValue(value), CultureInfo.InvariantCulture)).Append(';');
                return text.ToString();
            }

            /// <summary>A shallow copy of the object.</summary>
            public static object MakeClone(object value, Type type)
            {
                // MemberwiseClone is protected on Object, so it is reached through reflection with
                // the NonPublic and Instance flags; the copy shares every reference-typed field
                // with the original, and the caller casts the returned object.
                return type.GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            }

            public static string getIndividualCustomerName(string firstName, string middleName, string lastName, string suffix)
            {
                // Blank parts are dropped before joining with single spaces, so "First", null,
                // "Last" and "" give "First Last", and all-blank input gives an empty string.
                return string.Join(" ", new[] { firstName, middleName, lastName, suffix }.Where(StringUtil.isNotBlank));
            }

            /// <summary>The secrets in the settings are kept as they are (no key store on these machines).</summary>
            public static string getPasswordDecrypted(string value, DateTime date, string salt)
            {
                return value;
            }

            public static void ApplyTLSConfiguration(bool isTls)
            {
                // ServicePointManager is process-wide, so true limits every later connection in
                // the process to TLS 1.2; false leaves the protocol setting already in place.
                if (isTls)
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }

            /// <summary>A path of the form "~/x" under the application's folder.</summary>
            public static string getPhysicalPath(string virtualPath)
            {
                // The leading tilde and slashes are trimmed first because Path.Combine returns a
                // rooted second argument as it is and drops the base; "~/Reports/a.rpt" thus
                // resolves to Reports/a.rpt under the application's base directory.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, virtualPath.TrimStart('~', '/'));
            }

            /// <summary>The report file's path: the given path, the user, the suffix.</summary>
            public static string getReportFileName(string path, string suffix, string userId)
            {
                // With path "C:\Out\Deposit", suffix ".pdf" and user "U1", the name is
                // "C:\Out\Deposit_U1.pdf", so the path argument is a folder plus a file stem, not
                // a bare folder.
                return path + "_" + userId + suffix;
            }

            /// <summary>Fills the report template with the data set and writes it to filePath (through the report engine).</summary>
            public static void reportLoadAndExportToDisk(bool isSubReport, bool isParameter, string reportPath, DataSet dataSet, string parameterName, string parameterValue,
                string filePath, bool isPrint, ExportFormatType format, object printerSettings = null, string printerName = null)
            {
                // The template is loaded first, then bound to the data set, then exported to
                // filePath; SetDataSource binds to the tables of the loaded template, so Load has
                // to come before it.
                CrystalDecisions.CrystalReports.Engine.ReportDocument report = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                report.Load(reportPath);
                report.SetDataSource(dataSet);
                report.ExportToDisk(filePath);
            }
        }
    }
}
