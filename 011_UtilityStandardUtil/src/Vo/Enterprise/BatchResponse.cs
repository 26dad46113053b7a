/*
 * Collects a batch run's result: flag and counts set by the caller, free text appended to Info,
 * and exception text gathered by InsertException, all joined by toString.
 */
using System;
using System.Text;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>The outcome of a batch run.</summary>
    public class BatchResponse
    {
        public bool SuccessFlag { get; set; }
        public int TotalRecords { get; set; }
        public int SuccessRecords { get; set; }
        public StringBuilder Info { get; } = new StringBuilder();
        public string ExceptionMessageNStack { get; set; }

        public void InsertException(Exception ex)
        {
            // Appends rather than replaces, so every exception adds its message and stack trace; a
            // null start counts as empty.
            ExceptionMessageNStack += ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine;
        }

        public string toString()
        {
            // Info and exception text follow the counts after a line break; null exception text
            // adds nothing.
            return "SuccessFlag: " + SuccessFlag + ", TotalRecords: " + TotalRecords + ", SuccessRecords: " + SuccessRecords + Environment.NewLine + Info + ExceptionMessageNStack;
        }
    }
}
