using System;
using System.IO;
using System.Text;

namespace Utility.Standard.Util
{
    /// <summary>The log of one batch run: lines are kept and written to a file by DisplayLog.</summary>
    public class BatchLogger
    {
        private readonly StringBuilder lines = new StringBuilder();

        /// <summary>The file the log goes to.</summary>
        public string FinalPath { get; set; }

        public BatchLogger()
        {
        }

        /// <summary>A log under OutPutPath/name/, one file per run.</summary>
        public BatchLogger(string name)
        {
            FinalPath = Path.Combine(Constants.UtilSettings.OutPutPath ?? string.Empty, name, name + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff") + Constants.FileFormats.TXT);
        }

        public void CommonProcess(string message)
        {
            lines.AppendLine(DateTime.Now.ToString("HH:mm:ss ") + message);
        }

        public void DisplayLog()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FinalPath)));
            File.AppendAllText(FinalPath, lines.ToString());
        }
    }
}
