using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface PermitPilotService
    {
        /// <summary>The drivers of the pilot vehicle service account; empty when none.</summary>
        List<McsPermitPilotDriverDto> getDriversByAccount(int accountNbr);
    }
}
