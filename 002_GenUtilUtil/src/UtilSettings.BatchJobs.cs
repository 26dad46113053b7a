using System;
using System.Configuration;
using System.IO;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>
        /// Address of the permit web app as carriers reach it, without a trailing '/'.
        /// </summary>
        public static string ExternalApplicationUrl
        {
            get { return ConfigurationManager.AppSettings["ExternalApplicationUrl"]; }
        }

        /// <summary>
        /// Address of the permit web app as staff reach it, without a trailing '/'.
        /// </summary>
        public static string ApplicationUrl
        {
            get { return ConfigurationManager.AppSettings["ApplicationUrl"]; }
        }

        /// <summary>
        /// Folder of the batch jobs' log files.
        /// </summary>
        public static string BatchLogFolder
        {
            get { return ConfigurationManager.AppSettings["BatchLogFolder"]; }
        }

        /// <summary>
        /// Folder that SmtpClient drops the e-mails into (its pickup directory).
        /// </summary>
        public static string MailPickupFolder
        {
            get { return ConfigurationManager.AppSettings["MailPickupFolder"]; }
        }

        /// <summary>
        /// Sender address of the e-mails.
        /// </summary>
        public static string MailFrom
        {
            get { return ConfigurationManager.AppSettings["MailFrom"]; }
        }

        /// <summary>
        /// Folder of the e-mail templates (dbo.LETTER_TEMPLATE), relative to the program's folder.
        /// </summary>
        public static string LetterTemplateFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["LetterTemplateFolder"]); }
        }

        /// <summary>
        /// Folder the reports are written to.
        /// </summary>
        public static string ReportOutputFolder
        {
            get { return ConfigurationManager.AppSettings["ReportOutputFolder"]; }
        }

        /// <summary>
        /// Owner password of the protected PDFs (AppUtil.protectPdfFile).
        /// </summary>
        public static string PdfOwnerPassword
        {
            get { return ConfigurationManager.AppSettings["PdfOwnerPassword"]; }
        }
    }
}
