using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The restrictions found on permits' routes (coo.MCS_PERMIT_RESTRICTION_NOTIFICATION).
    /// </summary>
    public interface McsPermitRestrictionNotificationDao
    {
        void insertMcsPermitRestrictionNotificationDto(List<McsPermitRestrictionNotificationDto> dtos);

        /// <summary>The id of a new restriction-analysis job (sequence coo.RESTRICTION_NOTIFICATION_JOB_SEQ).</summary>
        int getRestrictionNotificationJobId();
    }
}
