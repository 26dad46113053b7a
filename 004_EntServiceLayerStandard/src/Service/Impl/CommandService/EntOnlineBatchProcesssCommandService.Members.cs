/*
 * Holds the members shared by the online batch jobs: the injected DAOs and services, the helpers
 * that write a run's batch rows, a keep-alive logger and a mailer for the outcome. A run first
 * inserts its batch row with batchProcessStartTask, then adds one detail row per item through that
 * row's BatchId, and finishes with batchProcessEndTask and the success flag.
 * resubmitPaidTransactionBatchProcess follows this order for card payments that were banked at the
 * gateway but not posted. Each one goes through postCardPayment, which rebuilds a payment for the
 * invoices and cart of the card payment and hands it to the payment command service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>The services of the online batch jobs, and the batch rows (ONLINE_BATCH_PROCESS) they write.</summary>
    public partial class EntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// The logger is static, so every instance and every job writes through the same logger.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(EntOnlineBatchProcesssCommandService));

        private readonly EntClientDao _entClientDao;
        private readonly IUtilSettings _iUtilSettings;
        private readonly IPermitBaselineCommandService _permitBaselineCommandService;
        private readonly OnlineBatchProcessDao _onlineBatchProcessDao;
        private readonly MvWebPayDao _mvWebPayDao;
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly MvInvPayDao _mvInvPayDao;
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly MvCartInvPayDao _mvCartInvPayDao;
        private readonly MvCartDao _mvCartDao;

        public EntOnlineBatchProcesssCommandService(EntClientDao entClientDao, IUtilSettings iUtilSettings, IPermitBaselineCommandService permitBaselineCommandService,
            OnlineBatchProcessDao onlineBatchProcessDao, MvWebPayDao mvWebPayDao, IPaymentCommandService paymentCommandService, MvInvPayDao mvInvPayDao,
            EntInvoiceDao entInvoiceDao, MvCartInvPayDao mvCartInvPayDao, MvCartDao mvCartDao)
        {
            _entClientDao = entClientDao;
            _iUtilSettings = iUtilSettings;
            _permitBaselineCommandService = permitBaselineCommandService;
            _onlineBatchProcessDao = onlineBatchProcessDao;
            _mvWebPayDao = mvWebPayDao;
            _paymentCommandService = paymentCommandService;
            _mvInvPayDao = mvInvPayDao;
            _entInvoiceDao = entInvoiceDao;
            _mvCartInvPayDao = mvCartInvPayDao;
            _mvCartDao = mvCartDao;
        }

        /// <summary>
        /// The returned DTO carries the BatchId that the detail rows and the end call use later.
        /// Detail or end calls for a run must come after this call.
        /// </summary>
        private OnlineBatchProcessDto batchProcessStartTask(SessionContext context, string batchProcessCode, string title, string comment)
        {
            return _onlineBatchProcessDao.insertBatch(batchProcessCode, title, comment, context.UserId);
        }

        private void insertBatchProcessDetail(OnlineBatchProcessDto batch, string activity)
        {
            _onlineBatchProcessDao.insertDetail(batch.BatchId, activity);
        }

        /// <summary>
        /// The batch row is closed by id alone, with the success flag the caller worked out.
        /// </summary>
        private void batchProcessEndTask(SessionContext context, bool success, string batchProcessCode, int batchId)
        {
            _onlineBatchProcessDao.endBatch(batchId, success);
        }

        /// <summary>Logs every minute that the job still runs, until the token is cancelled.</summary>
        private void KeepAliveIIS(DateTime startTime, string batchProcessCode, CancellationToken token, CancellationTokenSource source)
        {
            // WaitOne returns false after each one-minute timeout, which logs one line and waits
            // again. It returns true as soon as the token is cancelled, which ends the loop.
            while (!token.WaitHandle.WaitOne(TimeSpan.FromMinutes(1)))
                logger.info("Batch " + batchProcessCode + " running since " + startTime);
        }

        /// <summary>E-mails the run's outcome and log to UtilSettings BatchNotificationEmail.</summary>
        private void Mailsender(string subject, BatchLogger batchLogger, BatchResponse batchResponse, SessionContext context)
        {
            MailSender mail = new MailSender(Constants.UtilSettings.BatchNotificationEmail, string.Empty, string.Empty);
            // The subject gets " - completed" or " - failed" from the response's success flag.
            mail.setSubject(subject + (batchResponse.SuccessFlag ? " - completed" : " - failed"));
            // The body names the session user, the path of the batch log and the response's own
            // text.
            mail.setBody("Run by " + context.UserId + ". Log: " + batchLogger.FinalPath + Environment.NewLine + batchResponse.toString());
            mail.send();
        }

        /// <summary>
        /// Posts the card payments that were paid at the gateway (banked, B) but never posted, each as a
        /// card payment of its invoices' cart; each outcome goes into the batch rows (code RPT) and the response.
        /// </summary>
        public BatchResponse resubmitPaidTransactionBatchProcess(SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            OnlineBatchProcessDto batch = batchProcessStartTask(context, "RPT", "Resubmit paid transactions", "");
            // The list is read once at the start, so its count becomes TotalRecords after the
            // loop.
            var unposted = _mvWebPayDao.getUnpostedBankedWebPayments();
            foreach (MvWebPayDto webPay in unposted)
            {
                // The line starts as uid, reference, amount with two decimals and authorization.
                // The outcome is then added in front of it and messages are appended after it.
                string line = webPay.WebPayUid + " " + webPay.PayRefId + " " + webPay.PayAmt.ToString("0.00") + " auth " + webPay.Auth;
                try
                {
                    AppErrors errors = postCardPayment(context, webPay);
                    // The payment is read again by its reference and matched on its uid to see the
                    // status after posting. Only PayStatInd "P" counts as posted, whatever errors
                    // came back.
                    MvWebPayDto posted = _mvWebPayDao.getWebPaymentByPayRefNbr(webPay.PayRefId).Find(w => w.WebPayUid == webPay.WebPayUid);
                    // A null error array counts as no messages. Each message is added with a
                    // leading space.
                    string messages = string.Concat((errors.getIrpError() ?? new AppError[0]).Select(e => " " + e.getMessage()));
                    line = (posted.PayStatInd == "P" ? "Posted: " + line + " financial transaction " + posted.FinTransId : "Not posted: " + line) + messages;
                    if (posted.PayStatInd == "P")
                        batchResponse.SuccessRecords++;
                }
                catch (Exception ex)
                {
                    // An exception is recorded for this payment only, and the loop goes on to the
                    // next one.
                    line = "Not posted: " + line + " Error :" + ex.Message;
                }
                // The line is cut to its first 250 characters before it is added to the response
                // and stored as a detail row.
                line = line.Length > 250 ? line.Substring(0, 250) : line;
                batchResponse.Info.AppendLine(line);
                insertBatchProcessDetail(batch, line);
            }
            batchResponse.TotalRecords = unposted.Count;
            // The run succeeds only if every payment was posted. With nothing unposted, 0 equals
            // 0, so an empty run counts as a success.
            batchResponse.SuccessFlag = batchResponse.SuccessRecords == batchResponse.TotalRecords;
            batchProcessEndTask(context, batchResponse.SuccessFlag, "RPT", batch.BatchId);
            return batchResponse;
        }

        /// <summary>Posts the card payment (its pay type and amount) through the payment posting, for the invoices of its reference in their cart.</summary>
        private AppErrors postCardPayment(SessionContext context, MvWebPayDto webPay)
        {
            // One invoice is fetched for each invoice-payment row of the card payment's reference.
            // If there are none, invoices[0] below throws, and the caller records "Not posted".
            List<EntInvoiceDto> invoices = _mvInvPayDao.getInvPayDtosGivenPayRefId(webPay.PayRefId).Select(p => _entInvoiceDao.fetchInvDtls(p.InvId, "")).ToList();
            // The cart is the one with the highest id that holds the first invoice. Every invoice
            // is posted within that cart.
            MvCartDto cart = _mvCartDao.getMvCartDto(_mvCartInvPayDao.getMvCartInvPayDtobyInvIdAndMaxCartId(invoices[0].InvoiceNo).CartId);
            // The shared session context is changed: it takes this cart and loses its invoice
            // numbers. Later payments in the same run overwrite these values again.
            context.CartId = cart.CartId;
            context.InvoiceNbrs = null;
            // The payer is the cart's payer and the session number comes from the first invoice.
            MvFinPayDto finPay = new MvFinPayDto { PayRefId = webPay.PayRefId, PayCan = cart.PayerCan, SessionNbr = invoices[0].SessionNbr, LastUpdUserid = context.UserId };
            // There is a single pay method: the card's pay type and amount, with the authorization
            // as its reference number.
            List<MvFinPayMethodDto> payMethods = new List<MvFinPayMethodDto> { new MvFinPayMethodDto { PayType = webPay.PayType, PayAmt = webPay.PayAmt, PayRefNbr = webPay.Auth } };
            // The card programs of the posting: 0309 the USD cards (UI), 0303 the CAD cards.
            LcsCreditCardDto card = new LcsCreditCardDto { ProgramCode = webPay.PayType.StartsWith("UI") ? "0309" : "0303", Amount = webPay.PayAmt.ToString("0.00") };
            // The amount due is summed over the invoices separately for CAD and USD. For example,
            // two invoices due 10.00 and 5.50 CAD pass 15.50.
            return _paymentCommandService.insertUpdatePaymentTables(finPay, payMethods, null, new List<MvCustCrEscrowDto>(), null, cart, 0, invoices.Sum(i => i.InvoiceAmtDueCad), context,
                new List<MvTransFeeDistDto>(), invoices, null, null, invoices.Sum(i => i.InvoiceAmtDueUsd), new McsRefundTransDto(), null, null, null, true, new List<LcsCreditCardDto> { card });
        }
    }
}
