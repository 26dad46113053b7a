using System.Collections.Generic;
using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWConstants
    {
        public static partial class PermitSupplementType
        {
            /// <summary>
            /// The application status (PERMIT_APP_STATUS) of a stale-dated application.
            /// </summary>
            public const string STALE_DATED = "SD";
        }

        public static partial class ApplicationStatus
        {
            /// <summary>
            /// Display texts of the application statuses that the hold-queue job sets.
            /// </summary>
            public static readonly Dictionary<string, string> ApplicationStatusDictionary = new Dictionary<string, string>
            {
                { "A", "Approved" },
                { "S", "Submitted" }
            };
        }

        public static partial class ReportFolderPath
        {
            public static partial class Permit
            {
                /// <summary>
                /// Folder of the merged print files of the notice jobs, picked up for printing
                /// (setting RenewalNoticePrintFolder).
                /// </summary>
                public static string RenewalNoticeBatchProcessSFTP
                {
                    get { return ConfigurationManager.AppSettings["RenewalNoticePrintFolder"]; }
                }
            }
        }

        public static partial class CredentialFileSuffix
        {
            public const string PDF = ".pdf";
        }

        /// <summary>
        /// Permit codes that get no expiration reminder.
        /// </summary>
        public static readonly string[] EXPIRATION_REMINDER_NOT_ALLOW_PERMITS = { "AN21" };
    }
}
