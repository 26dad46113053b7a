using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>
        /// The object as JSON.
        /// </summary>
        public static string SerializeObject(object value)
        {
            return new JavaScriptSerializer().Serialize(value);
        }

        /// <summary>
        /// Milliseconds from 1970-01-01 UTC to the date (a local time).
        /// </summary>
        public static long GetEpochUTCDate(DateTime date)
        {
            return (long)(date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        /// <summary>
        /// Encrypts the PDF in place with the PdfOwnerPassword setting, so it cannot be changed.
        /// </summary>
        public static void protectPdfFile(string fileName)
        {
            using (PdfDocument document = PdfReader.Open(fileName, PdfDocumentOpenMode.Modify))
            {
                document.SecuritySettings.OwnerPassword = UtilSettings.PdfOwnerPassword;
                document.SecuritySettings.PermitModifyDocument = false;
                document.Save(fileName);
            }
        }

        /// <summary>
        /// "&lt;name&gt;_&lt;userId&gt;&lt;suffix&gt;", e.g. Renewal_01.02.2026.10.00.00_CLERK1.pdf.
        /// </summary>
        public static string getReportFileName(string name, string suffix, string userId)
        {
            return name + "_" + userId + suffix;
        }

        /// <summary>
        /// Merges the PDFs, in order, into directory/fileName; at most size files go into one merged
        /// file, the next ones into fileName with "_2", "_3" … before the extension.
        /// </summary>
        public static void margeMultiplePdfFiles(List<string> files, string directory, string fileName, int size)
        {
            Directory.CreateDirectory(directory);
            for (int part = 0; part * size < files.Count; part++)
            {
                string target = part == 0 ? fileName : Path.GetFileNameWithoutExtension(fileName) + "_" + (part + 1) + Path.GetExtension(fileName);
                using (PdfDocument merged = new PdfDocument())
                {
                    for (int i = part * size; i < Math.Min(files.Count, (part + 1) * size); i++)
                    {
                        using (PdfDocument source = PdfReader.Open(files[i], PdfDocumentOpenMode.Import))
                        {
                            foreach (PdfPage page in source.Pages)
                            {
                                merged.AddPage(page);
                            }
                        }
                    }
                    merged.Save(Path.Combine(directory, target));
                }
            }
        }
    }
}
