using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>The drivers of the pilot (escort) vehicle service accounts, coo.MCS_PERMIT_PILOT_DRIVER.</summary>
    public interface PermitPilotDao
    {
        List<McsPermitPilotDriverDto> getDriversByAccount(int accountNbr);
    }
}
