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

        /// <summary>
        /// Comma-separated permit codes whose certificates are the tow-truck certificates.
        /// </summary>
        public static string TowTruckCertificates
        {
            get { return ConfigurationManager.AppSettings["TowTruckCertificates"]; }
        }

        /// <summary>
        /// Comma-separated permit codes whose certificates are the single-trip batch certificates.
        /// </summary>
        public static string SingleTripBatchCertificates
        {
            get { return ConfigurationManager.AppSettings["SingleTripBatchCertificates"]; }
        }

        /// <summary>
        /// Minutes a transaction (TransactionScope) may take.
        /// </summary>
        public static int TransactionTimeout
        {
            get { return int.Parse(ConfigurationManager.AppSettings["TransactionTimeout"]); }
        }
    }
}
