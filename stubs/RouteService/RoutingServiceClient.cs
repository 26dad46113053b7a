// Stand-in for the routing WCF service (PermitUICOutbound.RouteService.RoutingServiceClient, the
// generated proxy): answers from its own restriction data, an XML array of TemporaryRestriconsVo in
// the file named by the RoutingStandInDataFile setting (none when the file is absent).
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace PermitUICOutbound.RouteService
{
    public class RoutingServiceClient
    {
        /// <summary>
        /// The temporary restrictions that expire within seven days from the date.
        /// </summary>
        public TemporaryRestriconsVo[] GetUpcomingRestrictionsExpiration(DateTime processDate)
        {
            string file = ConfigurationManager.AppSettings["RoutingStandInDataFile"];
            if (!File.Exists(file))
            {
                return new TemporaryRestriconsVo[0];
            }
            using (Stream stream = File.OpenRead(file))
            {
                TemporaryRestriconsVo[] restrictions = (TemporaryRestriconsVo[])new XmlSerializer(typeof(TemporaryRestriconsVo[])).Deserialize(stream);
                return restrictions.Where(r => r.Restriction_Exp_Dt.Date >= processDate.Date && r.Restriction_Exp_Dt.Date <= processDate.Date.AddDays(7)).ToArray();
            }
        }
    }
}
