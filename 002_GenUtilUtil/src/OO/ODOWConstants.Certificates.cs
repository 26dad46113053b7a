using System.Collections.Generic;
using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWConstants
    {
        /// <summary>
        /// The permit ledger reports (code table LEDREP).
        /// </summary>
        public static class ReportType
        {
            /// <summary>
            /// The report's name by its type: D daily detail, S daily summary, A daily ledger, W web summary.
            /// </summary>
            public static readonly Dictionary<string, string> getReportName = new Dictionary<string, string>
            {
                { "D", "Daily Detail Report" },
                { "S", "Daily Summary Report" },
                { "A", "Daily Ledger Report" },
                { "W", "Web Summary Report" }
            };
        }

        /// <summary>
        /// Script text that opens url in the inquiry pop-up window; withScriptTags is not used.
        /// </summary>
        public static string GiveInquiryPopUpString(string url, bool withScriptTags)
        {
            return GiveInquiryPopUpString(url);
        }

        /// <summary>
        /// The folders of the permit files (settings of the same names), each ending with a '/'.
        /// </summary>
        public static partial class ReportFolderPath
        {
            public static partial class Permit
            {
                /// <summary>Where uploaded files wait until they are confirmed.</summary>
                public static string ApplicationFromPdfTempPath
                {
                    get { return ConfigurationManager.AppSettings["ApplicationFromPdfTempPath"]; }
                }

                /// <summary>Where the confirmed certificates are kept.</summary>
                public static string ApplicationCertificatePath
                {
                    get { return ConfigurationManager.AppSettings["ApplicationCertificatePath"]; }
                }
            }
        }
    }
}
