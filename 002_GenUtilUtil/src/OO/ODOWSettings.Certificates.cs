using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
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
        /// Minutes a transaction (TransactionScope) may take.
        /// </summary>
        public static int TransactionTimeout
        {
            get { return int.Parse(ConfigurationManager.AppSettings["TransactionTimeout"]); }
        }
    }
}
