using System.Collections.Generic;
using System.Net.Mail;
using GenUtil.Dto.OO;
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
        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            return odowDaoFactory.getODWorkQueueDao().getWorkQueueDto(queueId);
        }

        public void insertinMcsWorkQueue(SessionContext context, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> reasons, bool holdDays,
            bool isEligibleForQueue, ODPermitDto permit, ref string responseDoubleCheck, ref string responseRule)
        {
            string queueType = workflowParamVo.SuperLoadAutoIssuance == "Y" ? "SINGLE TRIP SUPERLOAD" : context.PermitCategory;
            string workGroup;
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
                Assignment assignment = new PermitWorkFlowEditMatrix().getDefaultAssignmentForQueue(queueType);
                workGroup = assignment == null ? null : assignment.DefaultGroup;
            }
            ODSupplementDto supplement = odowDaoFactory.getODSupplementDao().getSupplement(context.PermitAccountNo, context.PermitCd,
                context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            context.QueueId = odowDaoFactory.getODWorkQueueDao().insertWorkQueue(supplement, queueType, workGroup, holdDays ? "Y" : "N",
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
            message.Subject = email.Subject ?? "Application " + supplement.ApplicationNbr + " is in the work queue";
            message.IsBodyHtml = true;
            message.Body = "<p>Account " + supplement.AccountNbr + ", work group " + responseRule + "</p>" + email.BillingPageCom;
            SmtpClient client = new SmtpClient();
            client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
            client.PickupDirectoryLocation = UtilSettings.MailPickupFolder;
            System.IO.Directory.CreateDirectory(client.PickupDirectoryLocation);
            client.Send(message);
        }
    }
}
