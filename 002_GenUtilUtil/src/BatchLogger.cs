using System;
using System.IO;
using System.Text;

namespace GenUtil.Util
{
    /// <summary>
    /// The log file of a batch run: lines are gathered with CommonProcess and written when the run
    /// ends, into the folder under the BatchLogFolder setting, as
    /// "&lt;FilePrefix&gt;_&lt;yyyyMMdd_HHmmss&gt;.log" (the time is FilePrefixDatetime, else now).
    /// </summary>
    public class BatchLogger
    {
        private readonly string folder;
        private readonly StringBuilder lines = new StringBuilder();

        public BatchLogger(string folder)
        {
            this.folder = folder;
        }

        public string FilePrefix { get; set; }
        public DateTime FilePrefixDatetime { get; set; }

        public void CommonProcess(string line)
        {
            lines.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line);
        }

        /// <summary>
        /// Writes the lines to a file named after FilePrefix.
        /// </summary>
        public void DisplayLog()
        {
            DisplayLogByDiffFileNameSingFolder(FilePrefix);
        }

        /// <summary>
        /// Writes the lines to a file named after fileName (several logs of one run share the folder).
        /// </summary>
        public void DisplayLogByDiffFileNameSingFolder(string fileName)
        {
            string directory = Path.Combine(UtilSettings.BatchLogFolder, folder);
            Directory.CreateDirectory(directory);
            DateTime time = FilePrefixDatetime == DateTime.MinValue ? DateTime.Now : FilePrefixDatetime;
            File.AppendAllText(Path.Combine(directory, fileName + "_" + time.ToString("yyyyMMdd_HHmmss") + ".log"), lines.ToString());
            lines.Clear();
        }
    }
}
