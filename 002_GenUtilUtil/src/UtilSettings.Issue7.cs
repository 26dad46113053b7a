using System.Configuration;
using System.Web.Hosting;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>The sender of the program's e-mails.</summary>
        public static string MailFrom
        {
            get { return ConfigurationManager.AppSettings["MailFrom"]; }
        }

        /// <summary>Where the notices of applications put in the work queue go.</summary>
        public static string WorkQueueEmail
        {
            get { return ConfigurationManager.AppSettings["WorkQueueEmail"]; }
        }

        /// <summary>The folder the e-mails are written to (a site path mapped to the disk): the mail server picks them up there.</summary>
        public static string MailPickupFolder
        {
            get { return HostingEnvironment.MapPath(ConfigurationManager.AppSettings["MailPickupFolder"]); }
        }
    }
}
