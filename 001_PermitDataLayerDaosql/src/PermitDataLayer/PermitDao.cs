using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permits, coo.MCS_PERMIT_ODOW. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface PermitDao
    {
        /// <summary>
        /// The permits that the application (request) has supplements of, each as of its current
        /// supplement.
        /// </summary>
        List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr);
    }
}
