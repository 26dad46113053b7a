using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface ODWorkQueueService
    {
        /// <summary>The held items to be released for submission whose hold ended by the date, but for the excluded ones.</summary>
        List<int> getHoldedQueueIdForSubmit(DateTime validateDate, List<int> excludedQueueIds);

        /// <summary>The item; null when none.</summary>
        ODWorkQueueDto getWorkQueueDto(int queueId);

        /// <summary>Stores the item's status, office and last update.</summary>
        void updateWorkQueue(SessionContext context, ODWorkQueueDto dto);
    }
}
