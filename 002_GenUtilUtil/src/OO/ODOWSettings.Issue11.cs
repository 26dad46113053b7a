using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>
        /// Comma-separated location ids (dbo.CD_LOCATION) that the office lists leave out.
        /// </summary>
        public static string ExcludeServiceLocations
        {
            get { return ConfigurationManager.AppSettings["ExcludeServiceLocations"]; }
        }

        /// <summary>
        /// Comma-separated roles that may pick any office on the permit reports.
        /// </summary>
        public static string OOSuperRole
        {
            get { return ConfigurationManager.AppSettings["OOSuperRole"]; }
        }
    }
}
