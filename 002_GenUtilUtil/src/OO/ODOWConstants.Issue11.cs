using System.Collections.Generic;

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
    }
}
