using System;
using System.Threading;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>The services of the online batch jobs, and the batch rows (ONLINE_BATCH_PROCESS) they write.</summary>
    public partial class EntOnlineBatchProcesssCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(EntOnlineBatchProcesssCommandService));

        private readonly EntClientDao _entClientDao;
        private readonly IUtilSettings _iUtilSettings;
        private readonly IPermitBaselineCommandService _permitBaselineCommandService;
        private readonly OnlineBatchProcessDao _onlineBatchProcessDao;
        private readonly MvWebPayDao _mvWebPayDao;

        public EntOnlineBatchProcesssCommandService(EntClientDao entClientDao, IUtilSettings iUtilSettings, IPermitBaselineCommandService permitBaselineCommandService,
            OnlineBatchProcessDao onlineBatchProcessDao, MvWebPayDao mvWebPayDao)
        {
            _entClientDao = entClientDao;
            _iUtilSettings = iUtilSettings;
            _permitBaselineCommandService = permitBaselineCommandService;
            _onlineBatchProcessDao = onlineBatchProcessDao;
            _mvWebPayDao = mvWebPayDao;
        }

        private OnlineBatchProcessDto batchProcessStartTask(SessionContext context, string batchProcessCode, string title, string comment)
        {
            return _onlineBatchProcessDao.insertBatch(batchProcessCode, title, comment, context.UserId);
        }

        private void insertBatchProcessDetail(OnlineBatchProcessDto batch, string activity)
        {
            _onlineBatchProcessDao.insertDetail(batch.BatchId, activity);
        }

        private void batchProcessEndTask(SessionContext context, bool success, string batchProcessCode, int batchId)
        {
            _onlineBatchProcessDao.endBatch(batchId, success);
        }

        /// <summary>Logs every minute that the job still runs, until the token is cancelled.</summary>
        private void KeepAliveIIS(DateTime startTime, string batchProcessCode, CancellationToken token, CancellationTokenSource source)
        {
            while (!token.WaitHandle.WaitOne(TimeSpan.FromMinutes(1)))
                logger.info("Batch " + batchProcessCode + " running since " + startTime);
        }

        /// <summary>E-mails the run's outcome and log to UtilSettings BatchNotificationEmail.</summary>
        private void Mailsender(string subject, BatchLogger batchLogger, BatchResponse batchResponse, SessionContext context)
        {
            MailSender mail = new MailSender(Constants.UtilSettings.BatchNotificationEmail, string.Empty, string.Empty);
            mail.setSubject(subject + (batchResponse.SuccessFlag ? " - completed" : " - failed"));
            mail.setBody("Run by " + context.UserId + ". Log: " + batchLogger.FinalPath + Environment.NewLine + batchResponse.toString());
            mail.send();
        }

        /// <summary>
        /// Lists the card payments that were paid at the gateway (banked, B) but never posted, in the batch
        /// rows (code RPT) and the response, for the cashiers to post again.
        /// </summary>
        private BatchResponse resubmitPaidTransactionBatchProcess(SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            OnlineBatchProcessDto batch = batchProcessStartTask(context, "RPT", "Resubmit paid transactions", "");
            var unposted = _mvWebPayDao.getUnpostedBankedWebPayments();
            foreach (MvWebPayDto webPay in unposted)
            {
                string line = "Paid, not posted: " + webPay.WebPayUid + " " + webPay.PayRefId + " " + webPay.PayAmt.ToString("0.00") + " auth " + webPay.Auth;
                batchResponse.Info.AppendLine(line);
                insertBatchProcessDetail(batch, line);
            }
            batchResponse.TotalRecords = unposted.Count;
            batchResponse.SuccessFlag = true;
            batchProcessEndTask(context, true, "RPT", batch.BatchId);
            return batchResponse;
        }
    }
}
