using System.Configuration;
using System.Resources;

namespace GenUtil.Util
{
    /// <summary>
    /// The application's message catalog (Resources/ApplicationMessages.resx) and settings shared with
    /// the IRP screens. Partial: each job adds its members in a file of its own.
    /// </summary>
    public static partial class IrpSettings
    {
        private static readonly ResourceManager messages =
            new ResourceManager("GenUtil.Resources.ApplicationMessages", typeof(IrpSettings).Assembly);

        /// <summary>
        /// The text of the message code (e.g. GEN4032).
        /// </summary>
        public static string ErrorMessages(string code)
        {
            return messages.GetString(code);
        }

        /// <summary>
        /// How many notices one merged print file holds at most (setting MargeFileSize).
        /// </summary>
        public static int MargeFileSize
        {
            get { return int.Parse(ConfigurationManager.AppSettings["MargeFileSize"]); }
        }
    }
}
