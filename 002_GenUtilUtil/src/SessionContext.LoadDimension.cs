using System;

namespace GenUtil.Util
{
    public partial class SessionContext
    {
        /// <summary>The page the wizard comes from (setToProgram's counterpart).</summary>
        public string FromProgram { get; set; }

        /// <summary>Whether the application is being handled asynchronously (no load rows are pre-selected then).</summary>
        public bool IsAync { get; set; }

        public void setFromProgram(string fromProgram)
        {
            FromProgram = fromProgram;
        }
    }
}
