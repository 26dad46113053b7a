using System.Configuration;

namespace GenUtil.Util
{
    /// <summary>
    /// Settings shared with the IRP screens, read from appSettings.
    /// </summary>
    public static class IrpSettings
    {
        /// <summary>
        /// The text of the message with the key (e.g. GEN4032), from the appSetting "Message.&lt;key&gt;".
        /// </summary>
        public static string ErrorMessages(string key)
        {
            return ConfigurationManager.AppSettings["Message." + key];
        }

        /// <summary>
        /// How many notices one merged print file holds at most.
        /// </summary>
        public static int MargeFileSize
        {
            get { return int.Parse(ConfigurationManager.AppSettings["MargeFileSize"]); }
        }
    }
}
