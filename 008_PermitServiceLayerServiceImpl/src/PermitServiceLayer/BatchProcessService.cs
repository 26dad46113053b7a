/*
 * Declares the permit batch jobs; every one takes the session context, an AppErrors holder and an
 * operation code, and returns a BatchResponse.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The permit batch jobs; each records its run in dbo.MCS_ONLINE_BATCH_PROCESS[_DETAIL].
    /// </summary>
    public interface BatchProcessService
    {
        BatchResponse UpdatePermitExpiredStatus(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate);

        BatchResponse UpdateStaleDatedPermitApplicationStatus(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate);

        /// <summary>
        /// Besides the process date, this job takes a restriction update date, the notification
        /// rows to send and a job id, unlike the other jobs.
        /// </summary>
        BatchResponse SendRestrictionNotifications(SessionContext context, AppErrors appErrors, string operationCode, DateTime ProcessDate,
            DateTime restrictionupdatedate, List<RestrictionNotificationVo> restrictionNotificationVos, int jobid);

        BatchResponse ExecuteQueueHoldBatchJob(SessionContext context, AppErrors appErrors, string operationCode, DateTime ValidateDate, DateTime processdate);

        /// <summary>
        /// Keyed by month and year rather than a date, and also given the application URL and an
        /// account number, as is ExecuteExpirationReminderNoticeBatchProcess.
        /// </summary>
        BatchResponse UpdateRenewalBatchProcessStatus(SessionContext context, AppErrors appErrors, string operationCode, int month, int year,
            string appUrl, int accountNo);

        BatchResponse ExecuteExpirationReminderNoticeBatchProcess(SessionContext context, AppErrors appErrors, string operationCode, int month,
            int year, string appUrl, int accountNo);

        BatchResponse ExecuteUpcomingRestrictionExpirations(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate);
    }
}
