using System.Configuration;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>Where the notices of applications put in the work queue go.</summary>
        public static string WorkQueueEmail
        {
            get { return ConfigurationManager.AppSettings["WorkQueueEmail"]; }
        }
    }
}
