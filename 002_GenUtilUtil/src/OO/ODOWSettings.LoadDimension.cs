using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>The gross weight (kg) up to which a vehicle travels on the HTA alone.</summary>
        public static string HTA_WEIGHT
        {
            get { return ConfigurationManager.AppSettings["HTA_WEIGHT"]; }
        }

        /// <summary>The routing web service the vehicle drawing calls.</summary>
        public static string RoutingUrl
        {
            get { return ConfigurationManager.AppSettings["RoutingUrl"]; }
        }
    }
}
