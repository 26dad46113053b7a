using System.Configuration;
using System.Web.Hosting;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>The folder of the OD XML tables (WorkFlowEditMatrix.xml), a site path mapped to the disk, ending in "/".</summary>
        public static string XMLFilesFolderForOO
        {
            get { return HostingEnvironment.MapPath(ConfigurationManager.AppSettings["XMLFilesFolderForOO"]).TrimEnd('/') + "/"; }
        }

        /// <summary>A: applications that go to routing are re-routed automatically (internal users).</summary>
        public static string InternalRoutingMode
        {
            get { return ConfigurationManager.AppSettings["InternalRoutingMode"]; }
        }

        /// <summary>A: applications that go to routing are re-routed automatically (external users).</summary>
        public static string ExternalRoutingMode
        {
            get { return ConfigurationManager.AppSettings["ExternalRoutingMode"]; }
        }

        /// <summary>SVC codes of public vehicles (comma list), whose changes of the movement are no queue reason.</summary>
        public static string PublicVehicleSVC
        {
            get { return ConfigurationManager.AppSettings["PublicVehicleSVC"]; }
        }

        // Minutes that the billing transaction may take: TransactionTimeout.

        /// <summary>Days after its issue within which a VCE may be cancelled.</summary>
        public static string permitVCECancellationDays
        {
            get { return ConfigurationManager.AppSettings["permitVCECancellationDays"]; }
        }
    }
}
