using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>
        /// The restriction administrators' address: copied on restriction mail, and the recipient
        /// when a notice has no other.
        /// </summary>
        public static string RestrictionAdminMailId
        {
            get { return ConfigurationManager.AppSettings["RestrictionAdminMailId"]; }
        }

        /// <summary>
        /// The submitJob address of the restriction-notification geoprocessing task.
        /// </summary>
        public static string RestrictionNotificationGPServerURL
        {
            get { return ConfigurationManager.AppSettings["RestrictionNotificationGPServerURL"]; }
        }

        /// <summary>
        /// The help desk's telephone number, in English and French notices.
        /// </summary>
        public static string TelNoHelp
        {
            get { return ConfigurationManager.AppSettings["TelNoHelp"]; }
        }

        public static string TelNoHelp_Fr
        {
            get { return ConfigurationManager.AppSettings["TelNoHelp_Fr"]; }
        }
    }
}
