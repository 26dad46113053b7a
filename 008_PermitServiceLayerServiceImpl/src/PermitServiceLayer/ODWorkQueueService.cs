using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.dto;
using Utility.Standard.Vo.Enterprise;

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

        /// <summary>
        /// Puts the session's supplement in the work queue with its reasons, for the work group the
        /// workflow sends it to (head office, Thunder Bay, or the queue type's default group), held
        /// until the queue type's hold days before the permit starts when holdDays. Sets the session's
        /// QueueId; responseRule gives the work group.
        /// </summary>
        void insertinMcsWorkQueue(SessionContext context, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> reasons, bool holdDays,
            bool isEligibleForQueue, ODPermitDto permit, ref string responseDoubleCheck, ref string responseRule);

        /// <summary>The notice that an application is in the work queue.</summary>
        EmailVo generateEmailVoForQueue(ODSupplementDto supplement, ODPermitDto permit, SessionContext context);

        /// <summary>E-mails the notice to the work queue's address (UtilSettings.WorkQueueEmail).</summary>
        void SendWorkQueueNotificationForNewPermitAssign(SessionContext context, EmailVo email, ODSupplementDto supplement, string responseDoubleCheck, string responseRule);
    }
}
