using System;
using System.Collections.Generic;
using System.Text;

namespace GenUtil.Util
{
    /// <summary>
    /// What one run of a batch job did: its parameters, counts, report lines (Info) and the
    /// exceptions it met.
    /// </summary>
    public class BatchResponse
    {
        private readonly List<KeyValuePair<string, string>> paras = new List<KeyValuePair<string, string>>();
        private readonly List<Exception> exceptions = new List<Exception>();

        public bool SuccessFlag { get; set; }
        public int TotalRecords { get; set; }
        public int SuccessRecords { get; set; }
        public StringBuilder Info { get; } = new StringBuilder();

        public void AddPara(string name, string value)
        {
            paras.Add(new KeyValuePair<string, string>(name, value));
        }

        public void InsertException(Exception exception)
        {
            exceptions.Add(exception);
        }

        /// <summary>
        /// The parameters, the outcome and counts, the report lines and the exception messages.
        /// </summary>
        public string toString()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> para in paras)
            {
                text.AppendLine(para.Key + " : " + para.Value);
            }
            text.AppendLine("Success : " + SuccessFlag + "\tTotal Records : " + TotalRecords + "\tSuccessful Records : " + SuccessRecords);
            text.Append(Info);
            foreach (Exception exception in exceptions)
            {
                text.AppendLine("Exception : " + exception.Message);
            }
            return text.ToString();
        }
    }
}
