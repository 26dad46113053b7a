using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permit work queue (coo.MCS_PERMIT_WORK_QUEUE).
    /// </summary>
    public interface ODWorkQueueDao
    {
        /// <summary>The held items (status H) to be released for approval whose hold ended by the date.</summary>
        List<int> getHoldedQueueIdForApproval(DateTime validateDate);

        /// <summary>The held items to be released for submission whose hold ended by the date, but for the excluded ones.</summary>
        List<int> getHoldedQueueIdForSubmit(DateTime validateDate, List<int> excludedQueueIds);

        /// <summary>The item; null when none.</summary>
        ODWorkQueueDto getWorkQueueDto(int queueId);

        /// <summary>Stores the item's status, office and last update.</summary>
        void updateWorkQueue(ODWorkQueueDto dto);
    }
}
