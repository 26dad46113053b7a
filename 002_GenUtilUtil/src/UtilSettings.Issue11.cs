using System;
using System.Configuration;
using System.IO;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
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
        /// Address of the document management service's pages (scan, view).
        /// </summary>
        public static string DMSUrl
        {
            get { return ConfigurationManager.AppSettings["DMSUrl"]; }
        }

        /// <summary>
        /// Seconds a request to the document management service stays valid.
        /// </summary>
        public static int RequestTimeOut
        {
            get { return int.Parse(ConfigurationManager.AppSettings["RequestTimeOut"]); }
        }

        /// <summary>
        /// Address of the permit web app, ending with a '/'.
        /// </summary>
        public static string AppUrl
        {
            get { return ConfigurationManager.AppSettings["AppUrl"]; }
        }
    }
}
