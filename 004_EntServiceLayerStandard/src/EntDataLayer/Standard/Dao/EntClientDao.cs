using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Clients (MCS_BUS_CLIENT) and their fleets (MCS_FLEET).</summary>
    public class EntClientDao : DaoBase
    {
        /// <summary>The addresses of an e-mail blast: clients (isEnt), IRP fleets (isIrp), IFTA clients (isIfta).</summary>
        public List<FleetDto> getEmailBlastFleetDtos(bool isEnt, bool isIrp, bool isIfta)
        {
            return Query<FleetDto>("SELECT CAN AS ACCOUNT_NBR, EMAIL_ID AS E_MAIL_ID, BUS_NAME AS REGISTRANT_NAME FROM dbo.MCS_BUS_CLIENT WHERE @isEnt OR (@isIfta AND IFTA_IND = 'Y') " +
                "UNION SELECT ACCOUNT_NBR, E_MAIL_ID, REGISTRANT_NAME FROM dbo.MCS_FLEET WHERE @isIrp ORDER BY 1", "isEnt", isEnt, "isIrp", isIrp, "isIfta", isIfta);
        }
    }
}
