using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>The VCE permit types of mobile cranes (comma list).</summary>
        public static string MobileCraneVCEApplication
        {
            get { return ConfigurationManager.AppSettings["MobileCraneVCEApplication"] ?? ""; }
        }

        /// <summary>The VCE permit types of road-building machines (comma list).</summary>
        public static string RoadBuildingMachineVCEApplication
        {
            get { return ConfigurationManager.AppSettings["RoadBuildingMachineVCEApplication"] ?? ""; }
        }

        /// <summary>The length (m) up to which a single vehicle operates on the HTA alone.</summary>
        public static string HTA_LENGTH_SINGLE_OPERATE
        {
            get { return ConfigurationManager.AppSettings["HTA_LENGTH_SINGLE_OPERATE"]; }
        }
    }
}
