/*
 * Manages work-queue items through the work-queue and supplement DAOs and sends the notice that an
 * application is queued. insertinMcsWorkQueue picks the queue type and work group from the
 * workflow flags, inserts the session's supplement with its reasons, and writes the new id to
 * context.QueueId. The notice is written as a file to a pickup folder, not sent over the network.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using System.Net.Mail;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.dto;
using PermitDataLayer.Dao;
using PermitGenUtil;
using PermitGenUtil.Util;
using Utility.Standard.Vo.Enterprise;

namespace PermitServiceLayer.Service.Impl
{
    public class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        public List<int> getHoldedQueueIdForSubmit(DateTime validateDate, List<int> excludedQueueIds)
        {
            return odowDaoFactory.getODWorkQueueDao().getHoldedQueueIdForSubmit(validateDate, excludedQueueIds);
        }

        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            return odowDaoFactory.getODWorkQueueDao().getWorkQueueDto(queueId);
        }

        public void updateWorkQueue(SessionContext context, ODWorkQueueDto dto)
        {
            odowDaoFactory.getODWorkQueueDao().updateWorkQueue(dto);
        }

        public void insertinMcsWorkQueue(SessionContext context, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> reasons, bool holdDays,
            bool isEligibleForQueue, ODPermitDto permit, ref string responseDoubleCheck, ref string responseRule)
        {
            // Superload auto-issuance replaces the session's permit category as the queue type,
            // and that type also picks the default assignment below.
            string queueType = workflowParamVo.SuperLoadAutoIssuance == "Y" ? "SINGLE TRIP SUPERLOAD" : context.PermitCategory;
            Assignment assignment = new PermitWorkFlowEditMatrix().getDefaultAssignmentForQueue(queueType);
            string workGroup;
            // Head office is tested first, so a request flagged for both head office and Thunder
            // Bay goes to head office.
            if (workflowParamVo.AlwaysToHOFalg == "Y" || workflowParamVo.ForwardToHOFlag == "Y")
            {
                workGroup = "HEAD OFFICE";
            }
            else if (workflowParamVo.AlwaysToThunderBayFalg == "Y")
            {
                workGroup = "THUNDER BAY";
            }
            else
            {
                // With no default assignment for the queue type, the group is null, and
                // responseRule receives that null.
                workGroup = assignment == null ? null : assignment.DefaultGroup;
            }
            // The hold counts back from the permit's effective date. With QueueHoldDays 3, a
            // permit starting on the 10th is held until the 7th. Without holdDays the item is due
            // today.
            DateTime holdUntil = holdDays ? permit.PermitEffDT.AddDays(-Convert.ToInt32(assignment.QueueHoldDays)) : DateTime.Today;
            ODSupplementDto supplement = odowDaoFactory.getODSupplementDao().getSupplement(context.PermitAccountNo, context.PermitCd,
                context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            context.QueueId = odowDaoFactory.getODWorkQueueDao().insertWorkQueue(supplement, queueType, workGroup, holdDays, holdUntil,
                context.getUserId(), reasons);
            responseRule = workGroup;
        }

        public EmailVo generateEmailVoForQueue(ODSupplementDto supplement, ODPermitDto permit, SessionContext context)
        {
            EmailVo email = new EmailVo();
            email.AccountNbr = supplement.AccountNbr;
            email.Subject = "Application " + supplement.ApplicationNbr + " (" + supplement.PermitCode + ") is in the work queue";
            return email;
        }

        public void SendWorkQueueNotificationForNewPermitAssign(SessionContext context, EmailVo email, ODSupplementDto supplement, string responseDoubleCheck, string responseRule)
        {
            MailMessage message = new MailMessage(UtilSettings.MailFrom, UtilSettings.WorkQueueEmail);
            // Because + binds tighter than ??, the whole fallback string is used only when the
            // subject is null.
            message.Subject = email.Subject ?? "Application " + supplement.ApplicationNbr + " is in the work queue";
            message.IsBodyHtml = true;
            message.Body = "<p>Account " + supplement.AccountNbr + ", work group " + responseRule + "</p>" + email.BillingPageCom;
            SmtpClient client = new SmtpClient();
            client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
            string folder = UtilSettings.MailPickupFolder;
            client.PickupDirectoryLocation = folder.StartsWith("~") ? System.Web.Hosting.HostingEnvironment.MapPath(folder) : folder;
            // With a pickup directory, SmtpClient writes the message as an .eml file, and the
            // folder must exist for Send to succeed. CreateDirectory does nothing when the folder
            // already exists.
            System.IO.Directory.CreateDirectory(client.PickupDirectoryLocation);
            client.Send(message);
        }
    }
}
