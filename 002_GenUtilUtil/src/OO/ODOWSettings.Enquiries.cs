using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>The width (m) up to which a load travels on the HTA alone.</summary>
        public static string HTA_WIDTH
        {
            get { return ConfigurationManager.AppSettings["HTA_WIDTH"]; }
        }

        /// <summary>The height (m) up to which a load travels on the HTA alone.</summary>
        public static string HTA_HEIGHT
        {
            get { return ConfigurationManager.AppSettings["HTA_HEIGHT"]; }
        }

        /// <summary>The length (m) up to which a load travels on the HTA alone.</summary>
        public static string HTA_LENGTH
        {
            get { return ConfigurationManager.AppSettings["HTA_LENGTH"]; }
        }
    }
}
