using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>Folder of the permit types' application forms (setting AttachmentFiles).</summary>
        public static string AttachmentFiles
        {
            get { return ConfigurationManager.AppSettings["AttachmentFiles"]; }
        }
    }
}
