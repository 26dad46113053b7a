using PermitServiceLayer.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.Email;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitUICOutbound.RouteService;
using static GenUtil.IRPConstants;

namespace PermitServiceLayer.Service.Impl
{
    public class BatchProcessServiceImpl : BatchProcessService
    {
        /// <summary>
        /// One static logger is shared by all instances; it gets the debug entry and exit lines and
        /// a fatal line for each exception a job catches.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BatchProcessServiceImpl));
        /// <summary>
        /// DAO for the batch process and batch detail tables. Every bookkeeping helper below goes
        /// through it: start, end, detail rows, status updates and the inquiry reads.
        /// getAllProcessingBatchProcessDtos is the one exception and asks the factory again.
        /// </summary>
        private OnlineBatchProcessDao batchProcessDao;

        /// <summary>
        /// Resolves the batch DAO once per instance so the helpers need no lookup of their own.
        /// </summary>
        public BatchProcessServiceImpl()
        {
            batchProcessDao = GenDaoFactory.getOnlineBatchProcesDao();
        }

        /// <summary>
        /// Finds the permits that have expired as of processDate and always writes the
        /// expired-permit report from them. When operationCode is "U" it also marks each permit
        /// expired; any other code only reports, and every row counts as a success. SuccessFlag
        /// starts false and turns true only after the dataset and the report both succeed, so a
        /// failure in either leaves the run in status E. The batch row is closed after the finally
        /// block using the final flag.
        /// </summary>
        public BatchResponse UpdatePermitExpiredStatus(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate)
        {
            logger.debug("Entering BatchProcessServiceImpl.UpdatePermitExpiredStatus()");
            BatchResponse response = new BatchResponse();
            response.SuccessFlag = false;
            // The call parameters go onto the response so that response.toString() shows them in
            // the log file next to the counters.
            response.AddPara("UserId", context.UserId);
            response.AddPara("operationCode", operationCode);
            response.AddPara("processDate", StringUtil.DateToString(processDate));

            // The logger writes under the Expired_Permits folder; CommonProcess lines build up and
            // are flushed by DisplayLog in the finally block.
            BatchLogger bh = new BatchLogger("Expired_Permits");
            bh.FilePrefix = "Expired_Permits";
            bh.CommonProcess("Entering UpdatePermitExpiredStatus().");

            // The batch row and its Start detail are created before the try. A database failure
            // here therefore escapes to the caller instead of being recorded on the response, and
            // no end task runs.
            OnlineBatchProcessDto onlineBatchDto = batchProcessStartTask(context, "EXP");
            insertBatchProcessDetail(onlineBatchDto, "Entering UpdatePermitExpiredStatus().");
            DataSet expiredPermitDataSet;
            try
            {
                // The first table of the dataset holds one row per expired permit; the report and
                // the update loop both read only Tables[0].
                expiredPermitDataSet = odowServiceLocator.getPermitService().getExpiredPermitDataSet(context, processDate);
                var permitReportNew = new PermitReport();
                // TotalRecords is taken from the row count before the report runs. If the report
                // then fails, the Total detail written in finally still shows how many permits
                // were found.
                response.TotalRecords = expiredPermitDataSet.Tables[0].Rows.Count;
                permitReportNew.generateExpiredPermitReport(context, processDate, expiredPermitDataSet);
                response.SuccessFlag = true;
                // Only the exact, case-sensitive code "U" changes data. Any other value, including
                // null, falls through to the report-only branch.
                if (operationCode == "U")
                {
                    response.SuccessRecords = 0;
                    foreach (DataRow row in expiredPermitDataSet.Tables[0].Rows)
                    {
                        // The casts unbox the column values directly, so ACCOUNT_NBR and SEQ_NBR
                        // must come back as Int32, and PERMIT_CCYY, SUP_NBR and PERMIT_MM as
                        // Int16; any other type throws InvalidCastException. Both lookups sit
                        // outside the per-row try, so a failure here goes to the outer catch and
                        // ends the loop for all remaining rows.
                        ODPermitDto permitOdDto = odowServiceLocator.getPermitService().getPermitDto((int)row["ACCOUNT_NBR"], row["PERMIT_CD"].ToString(), (Int16)row["PERMIT_CCYY"], (int)row["SEQ_NBR"], (Int16)row["PERMIT_MM"]);
                        ODSupplementDto odSupDto = odowServiceLocator.getODSupplementService().getSupplement((int)row["ACCOUNT_NBR"], row["PERMIT_CD"].ToString(), (Int16)row["PERMIT_CCYY"], (int)row["SEQ_NBR"], (Int16)row["SUP_NBR"], (Int16)row["PERMIT_MM"]);
                        try
                        {
                            // The permit is copied into the history table before any field
                            // changes, so the history row keeps the state the permit had before it
                            // was expired.
                            var odPermitHistDto = odowServiceLocator.getPermitService().convertToPermitHistDto(permitOdDto);
                            odowDaoFactory.getPermitDao().insertPermitODOWHist(odPermitHistDto);
                            // The permit status becomes "E". The status date and the audit fields
                            // are stamped with the batch user, the time and the office from the
                            // context before the single update call writes them.
                            permitOdDto.PermitStatus = "E";
                            permitOdDto.PermitStatusDT = DateTime.Now;
                            permitOdDto.LastUpdUserId = context.UserId;
                            permitOdDto.LastUpdTs = DateTime.Now;
                            permitOdDto.OfficeId = context.OfficeId;
                            odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitOdDto);
                            // The fixed-width padding lines up the Info rows in the log. For
                            // example, account 1234 is padded to 10 characters, "1234" plus six
                            // spaces, before the tab. The permit number comes from the supplement
                            // row, the other keys from the permit.
                            response.Info.AppendLine("Updated  ACCOUNT_NBR : " + permitOdDto.AccountNbr.ToString().PadRight(10, ' ') + "\t" +
                                                                            "PERMIT_NBR : " + odSupDto.PermitNbr.PadRight(10, ' ') + "\t" +
                                                                            "PERMIT_CD : " + permitOdDto.PermitCD.ToString().PadRight(4, ' ') + "\t" +
                                                                            "PERMIT_CCYY : " + permitOdDto.PermitCCYY.ToString().PadRight(4, ' ') + "\t" +
                                                                            "PERMIT_MM : " + permitOdDto.PermitMm.ToString().PadRight(2, ' ') + "\t" +
                                                                            "SEQ_NO. : " + permitOdDto.SeqNbr.ToString());
                            // Counted only after the history insert and the update both returned,
                            // so SuccessRecords is the number of permits actually changed.
                            response.SuccessRecords++;
                        }
                        catch (Exception ex)
                        {
                            // The row is logged as Failed with the same layout and its exception
                            // is kept on the response, and the loop moves on to the next row. A
                            // single failed row is enough to close the run with status E.
                            response.Info.AppendLine("Failed   ACCOUNT_NBR : " + permitOdDto.AccountNbr.ToString().PadRight(10, ' ') + "\t" +
                                                                            "PERMIT_NBR : " + odSupDto.PermitNbr.PadRight(10, ' ') + "\t" +
                                                                            "PERMIT_CD : " + permitOdDto.PermitCD.ToString().PadRight(4, ' ') + "\t" +
                                                                            "PERMIT_CCYY : " + permitOdDto.PermitCCYY.ToString().PadRight(4, ' ') + "\t" +
                                                                            "PERMIT_MM : " + permitOdDto.PermitMm.ToString().PadRight(2, ' ') + "\t" +
                                                                            "SEQ_NO. : " + permitOdDto.SeqNbr.ToString());
                            response.InsertException(ex);
                            response.SuccessFlag = false;
                        }
                    }
                }
                else
                {
                    // In report-only mode every row counts as successful, so the Failure detail
                    // written in finally reads 0.
                    response.SuccessRecords = expiredPermitDataSet.Tables[0].Rows.Count;
                }
                // Written only when the try runs to its end. A run that hit the outer catch lacks
                // this detail row but still gets the count rows from finally.
                insertBatchProcessDetail(onlineBatchDto, "Successfully Completed.");
                bh.CommonProcess("End - UpdatePermitExpiredStatus.");
                bh.CommonProcess(response.toString());
            }
            catch (Exception e)
            {
                // Catches failures in the dataset load, the report, the per-row lookups and the
                // casts. It logs message and stack trace to the batch log, appends the message to
                // Info and keeps the exception, so the job returns normally with SuccessFlag
                // false.
                response.SuccessFlag = false;
                bh.CommonProcess("Exception in UpdatePermitExpiredStatus()");
                bh.CommonProcess("Exception Message:" + e.Message);
                bh.CommonProcess("Exception StackTrace:" + e.StackTrace);
                response.Info.Append("Exception while BatchProcessServiceImpl.UpdatePermitExpiredStatus()" + e.Message);
                response.InsertException(e);
                logger.fatal("Exception in BatchProcessServiceImpl.UpdatePermitExpiredStatus():" + e);
            }
            finally
            {
                // These detail rows are written on success and failure alike. Failures are derived
                // as TotalRecords minus SuccessRecords, so 10 rows with 8 updated give "Failure
                // Record :2". An exception thrown by one of these inserts skips the rest of the
                // finally and batchProcessEndTask, leaving the batch row in status P.
                insertBatchProcessDetail(onlineBatchDto, "Total number of records :" + response.TotalRecords);
                insertBatchProcessDetail(onlineBatchDto, "Successful Records :" + response.SuccessRecords);
                insertBatchProcessDetail(onlineBatchDto, "Failure Record :" + (response.TotalRecords - response.SuccessRecords));
                insertBatchProcessDetail(onlineBatchDto, "Exiting UpdatePermitExpiredStatus()");
                logger.debug("Exiting BatchProcessServiceImpl.UpdatePermitExpiredStatus()");
                if (bh != null)
                {
                    bh.DisplayLog();
                }
            }
            // Runs only once the finally block completes; the response flag picks status C or E
            // for the batch row opened at the start.
            batchProcessEndTask(context, response.SuccessFlag, "EXP", onlineBatchDto.BatchId);
            return response;
        }

        /// <summary>
        /// Reports permit applications that are stale dated as of processDate and, under "U", gives
        /// qualifying rows the stale-dated application status. Unlike the expired job, SuccessFlag
        /// starts true and is cleared only by a row failure or a job-level failure. The same start,
        /// detail and end bookkeeping applies, under the batch code SDP.
        /// </summary>
        public BatchResponse UpdateStaleDatedPermitApplicationStatus(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate)
        {
            logger.debug("Entering BatchProcessServiceImpl.UpdateStaleDatedPermitApplicationStatus()");
            BatchResponse response = new BatchResponse();
            response.SuccessFlag = true;
            response.AddPara("UserId", context.UserId);
            response.AddPara("operationCode", operationCode);
            response.AddPara("processDate", StringUtil.DateToString(processDate));

            BatchLogger bh = new BatchLogger("StaleDatedPermitApplications");
            bh.FilePrefix = "SDP";
            bh.CommonProcess("Entering UpdateStaleDatedPermitApplicationStatus().");

            OnlineBatchProcessDto onlineBatchDto = batchProcessStartTask(context, "SDP");
            insertBatchProcessDetail(onlineBatchDto, "Entering UpdateStaleDatedPermitApplicationStatus().");
            DataSet staleDatedPermitDataSet;
            try
            {
                // The report is produced before the counts are set, so a report failure leaves
                // TotalRecords as the response created it and only the outer catch runs.
                var permitReportNew = new PermitReport();
                staleDatedPermitDataSet = odowServiceLocator.getPermitService().getStaleDatedPermitDataSet(context, processDate);
                permitReportNew.generateStaleDatedPermitReport(context, processDate, staleDatedPermitDataSet);
                response.TotalRecords = staleDatedPermitDataSet.Tables[0].Rows.Count;
                if (operationCode == "U")
                {
                    foreach (DataRow row in staleDatedPermitDataSet.Tables[0].Rows)
                    {
                        // Convert.To* accepts any numeric column type, unlike the direct unboxing
                        // in the expired job. SUP_NBR and PERMIT_MM must still fit in Int16, or
                        // Convert throws OverflowException and the outer catch ends the run.
                        int accountNbr = Convert.ToInt32(row["ACCOUNT_NBR"]);
                        string permitCd = row["PERMIT_CD"].ToString();
                        int permitCCYY = Convert.ToInt32(row["PERMIT_CCYY"]);
                        int seqNbr = Convert.ToInt32(row["SEQ_NBR"]);
                        Int16 supNbr = Convert.ToInt16(row["SUP_NBR"]);
                        Int16 permitMm = Convert.ToInt16(row["PERMIT_MM"]);

                        ODPermitDto permitOdDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCd, permitCCYY, seqNbr, permitMm);
                        // The year is narrowed back to Int16 for getSupplement. Like the permit
                        // lookup above, this call sits outside the per-row try, so a failure in it
                        // stops the loop through the outer catch.
                        ODSupplementDto odSupDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, (Int16)permitCCYY, seqNbr, supNbr, permitMm);

                        try
                        {
                            // Only rows whose SUP_TYPE_IND matches, ignoring case, the new permit,
                            // renewal or new request supplement type are changed. Other rows are
                            // neither updated nor written to Info, but they still count as
                            // successes at the increment below.
                            if (StringUtil.equalsIgnoreCaseOr(row["SUP_TYPE_IND"].ToString(), ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.RENEW_PERMIT, ODOWConstants.PermitSupplementType.NEW_REQUEST))
                            {
                                // History first, as in the expired job, so the history row keeps
                                // the application status from before the change.
                                var odPermitHistDto = odowServiceLocator.getPermitService().convertToPermitHistDto(permitOdDto);
                                odowDaoFactory.getPermitDao().insertPermitODOWHist(odPermitHistDto);
                                // The application status is changed here, not the permit status,
                                // and AppStatusDate records when the change happened.
                                permitOdDto.PermitAppStatus = ODOWConstants.PermitSupplementType.STALE_DATED;
                                permitOdDto.AppStatusDate = DateTime.Now;
                                permitOdDto.LastUpdUserId = context.UserId;
                                permitOdDto.LastUpdTs = DateTime.Now;
                                permitOdDto.OfficeId = context.OfficeId;
                                odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitOdDto);
                                response.Info.AppendLine("Updated ACCOUNT_NBR : " + accountNbr.ToString().PadRight(9, ' ') + "\t" +
                                    "APPLICATION_NBR : " + odSupDto.ApplicationNbr.ToString().PadRight(9, ' ') + "\t" +
                                    "PERMIT_CD : " + permitCd.ToString().PadRight(4, ' ') + "\t" +
                                    "PERMIT_CCYY : " + permitCCYY.ToString().PadRight(4, ' ') + "\t" +
                                    "PERMIT_MM : " + permitMm.ToString().PadRight(2, ' ') + "\t" +
                                    "SEQ_NO. : " + seqNbr.ToString());                                    
                            }
                            // Reached for every row that did not throw, whether or not its type
                            // qualified for an update.
                            response.SuccessRecords++;
                        }
                        catch (Exception ex)
                        {
                            // A row failure clears the flag at once, logs the row as Failed with
                            // its application number and keeps the exception. The loop then
                            // continues with the next row.
                            response.SuccessFlag = false;
                            response.Info.AppendLine("Failed  ACCOUNT_NBR : " + accountNbr.ToString().PadRight(9, ' ') + "\t" +
                                "APPLICATION_NBR : " + odSupDto.ApplicationNbr.ToString().PadRight(9, ' ') + "\t" +
                                "PERMIT_CD : " + permitCd.ToString().PadRight(4, ' ') + "\t" +
                                "PERMIT_CCYY : " + permitCCYY.ToString().PadRight(4, ' ') + "\t" +
                                "PERMIT_MM : " + permitMm.ToString().PadRight(2, ' ') + "\t" +
                                "SEQ_NO. : " + seqNbr.ToString());
                            response.InsertException(ex);
                        }
                    }
                }
                else
                {
                    // Outside update mode every row counts as a success, so the Failure detail
                    // reads 0.
                    response.SuccessRecords = response.TotalRecords;
                }
                // Written only when the try completes; the outer catch skips it but the finally
                // still records the counts.
                insertBatchProcessDetail(onlineBatchDto, "Successfully Completed.");
                bh.CommonProcess("End - UpdateStaleDatedPermitApplicationStatus.");
                bh.CommonProcess(response.toString());
            }
            catch (Exception e)
            {
                // Catches dataset, report and lookup failures. The run closes with status E, and
                // the counts reached so far are still written in finally.
                response.SuccessFlag = false;
                bh.CommonProcess("Exception in UpdateStaleDatedPermitApplicationStatus()");
                bh.CommonProcess("Exception Message:" + e.Message);
                bh.CommonProcess("Exception StackTrace:" + e.StackTrace);
                response.Info.Append("Exception while BatchProcessServiceImpl.UpdateStaleDatedPermitApplicationStatus()" + e.Message);
                response.InsertException(e);
                logger.fatal("Exception in BatchProcessServiceImpl.UpdateStaleDatedPermitApplicationStatus():" + e);
            }
            finally
            {
                // Same bookkeeping as the expired job: failures are TotalRecords minus
                // SuccessRecords.
                insertBatchProcessDetail(onlineBatchDto, "Total number of records :" + response.TotalRecords);
                insertBatchProcessDetail(onlineBatchDto, "Successful Records :" + response.SuccessRecords);
                insertBatchProcessDetail(onlineBatchDto, "Failure Record :" + (response.TotalRecords - response.SuccessRecords));
                insertBatchProcessDetail(onlineBatchDto, "Exiting UpdateStaleDatedPermitApplicationStatus()");
                logger.debug("Exiting BatchProcessServiceImpl.UpdateStaleDatedPermitApplicationStatus()");
                if (bh != null)
                {
                    bh.DisplayLog();
                }
            }
            batchProcessEndTask(context, response.SuccessFlag, "SDP", onlineBatchDto.BatchId);
            return response;
        }

        /// <summary>
        /// When operationCode is "U", stores one restriction notification row per
        /// RestrictionNotificationVo under jobid and then emails each account about its restriction
        /// locations; otherwise it only records the totals. restrictionupdatedate becomes the
        /// stored RunDate, while ProcessDate is only logged. All stored rows are written in one DAO
        /// call before any email goes out, so a failing insert sends no email. Unlike the other
        /// jobs, no count detail rows are written; the counts reach only the log file and the
        /// returned response.
        /// </summary>
        public BatchResponse SendRestrictionNotifications(SessionContext context, AppErrors appErrors, string operationCode, DateTime ProcessDate,DateTime restrictionupdatedate, List<RestrictionNotificationVo> restrictionNotificationVos,int jobid)
        {
            logger.debug("Entering BatchProcessServiceImpl.SendRestrictionNotifications()");
            BatchResponse response = new BatchResponse();
            response.SuccessFlag = true;
            response.SuccessRecords = 0;
            response.AddPara("UserId", context.UserId);
            response.AddPara("OperationCode", operationCode);
            response.AddPara("ProcessDate", StringUtil.DateToString(ProcessDate));
            response.AddPara("RestrictionUpdateDate", StringUtil.DateToString(restrictionupdatedate));
            response.AddPara("JobID", Convert.ToString(jobid));

            
            BatchLogger bh = new BatchLogger("RestrictionNotification");
            bh.FilePrefix = "RestrictionNotification";
            bh.CommonProcess("Entering SendRestrictionNotifications().");
            OnlineBatchProcessDto onlineBatchDto = batchProcessStartTask(context, "RST");
            insertBatchProcessDetail(onlineBatchDto, "Entering SendRestrictionNotifications().");
            int fCount = 0;
            try
            {        
                // TotalRecords is the number of input items whatever the operation code. A null
                // list throws here and is handled by the outer catch, which closes the batch with
                // status E.
                response.TotalRecords = restrictionNotificationVos.Count;
                if (operationCode == "U")
                {
                    //Get Util Service Objects
                    ODAccountDao accDoa = odowDaoFactory.getAccountDao();
                    // Any exception from here on stops all remaining inserts and emails and skips
                    // the report. It is logged and kept on the response but, unlike the outer
                    // catch, adds no text to Info.
                    try
                    {
                        McsPermitRestrictionNotificationDao notificationdao = odowDaoFactory.getMcsPermitRestrictionNotificationDao();
                        List<McsPermitRestrictionNotificationDto> notificationdto = new List<McsPermitRestrictionNotificationDto>();
                        // Notification ids restart at 1 on every call and run 1, 2, 3 in list
                        // order, so they are distinct only within one call.
                        int notificationId = 0;
                        odowServiceLocator.getODWorkQueueService().getHoldedQueueIdForSubmit(DateTime.Now, new List<int>());
                        foreach (RestrictionNotificationVo row in restrictionNotificationVos)
                        {
                            notificationId = notificationId + 1;
                            // Each location goes into Restrictions when Warning is 0 or
                            // CompleteCloser is "1", and into Warnings only when Warning is 1 and
                            // CompleteCloser is "0". So Warning 1 with CompleteCloser "1" counts
                            // as a restriction, and Warning 2 with CompleteCloser "0" lands in
                            // neither list. Both lists are serialized with AppUtil.SerializeObject
                            // into the stored row.
                            var Restrictions = row.RestrictionLocations.Where(a=> a.Warning == 0 || a.CompleteCloser == "1").ToList();
                            var Warnings = row.RestrictionLocations.Where(a => a.Warning == 1 && a.CompleteCloser == "0").ToList();

                            McsPermitRestrictionNotificationDto notobj = new McsPermitRestrictionNotificationDto();
                            notobj.JobId = jobid;
                            notobj.NotificationId = notificationId;
                            notobj.AccountNbr = row.AccountNbr;
                            notobj.ApplicationNbr = row.ApplicationNbr;
                            notobj.LastUpdTs = DateTime.Now;
                            notobj.LastUpdUserid = context.UserId;
                            notobj.OfficeId = context.OfficeId;
                            notobj.PermitCcyy = row.PermitYear;
                            notobj.PermitCd = row.PermitCode;
                            notobj.PermitMm = row.PermitMm;
                            notobj.PermitNbr = row.PermitNumber;
                            notobj.SeqNbr = row.SupplimentSeqNbr;
                            notobj.SupNbr = row.SuppNbr;
                            notobj.Restrictions = AppUtil.SerializeObject(Restrictions);
                            notobj.Warnings = AppUtil.SerializeObject(Warnings);
                            // The stored run date is the restriction update date passed in, not
                            // the process date or the current time.
                            notobj.RunDate = restrictionupdatedate;
                            notificationdto.Add(notobj);

                        }
                        bh.CommonProcess("Start - Inserting Data to McsPermitRestrictionNotification.");
                        // One call inserts the whole list built above; the emails start only after
                        // it returns.
                        notificationdao.insertMcsPermitRestrictionNotificationDto(notificationdto);
                        bh.CommonProcess("End - Inserting Data to McsPermitRestrictionNotification.");
                        bh.CommonProcess("Start - Restriction Notification Emails.");
                        // A second pass over the same list sends the emails. It also writes
                        // LegalName back onto each input item, and the report call at the end
                        // receives that same list.
                        foreach (RestrictionNotificationVo row in restrictionNotificationVos)
                        {
                            //Get Account details to get Customer Email
                            ODAccountDto accinfo = accDoa.getAccountDetailsByAccountNbr(row.AccountNbr);
                            row.LegalName = accinfo.ODBusClientDto.BussName;
                            EmailVo emailVO = new EmailVo();
                            emailVO.Subject = "Restriction Notification Batch Process";
                            emailVO.AccountNbr = row.AccountNbr;
                            emailVO.AllowableHeight = row.AllowableHeight;
                            emailVO.AllowableLength = row.AllowableLength;
                            emailVO.AllowableWidthMultiLane = row.AllowableWidthMultiLane;
                            emailVO.AllowableWidthTwoLane = row.AllowableWidthTwoLane;
                            emailVO.ApplicationNbr = row.ApplicationNbr;
                            emailVO.GroupWeight = row.GroupWeight;
                            emailVO.LegalName = accinfo.ODBusClientDto.BussName;
                            emailVO.PermitType = row.PermitName;
                            emailVO.PermitNumber = row.PermitNumber;
                            emailVO.RestrictionLocations = row.RestrictionLocations;
                            string[] file = null;
                            string toemail = null;
                            // Only an account email that is not exactly the empty string is used.
                            // An empty one sends the message to the restriction admin address
                            // instead.
                            if (accinfo.ODBusClientDto.emailId != string.Empty)
                            {
                                toemail = accinfo.ODBusClientDto.emailId;
                            }else
                            {
                                toemail = ODOWSettings.RestrictionAdminMailId;
                            }
                            MailSender mailSender = new MailSender(toemail, "", string.Empty);
                            List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();
                            // The RESTRICTION template list is fetched again for every row and the
                            // last entry's file name is used. An empty list makes the index -1,
                            // which throws and stops the loop through the inner catch.
                            letterTemplateDtos = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("RESTRICTION", null, "E", string.Empty);
                            string filename = letterTemplateDtos[letterTemplateDtos.Count - 1].FileName;
                            // This job sends with SendEmailFromTemplateBYXML. A false return is a
                            // per-row failure: it is logged, clears SuccessFlag and adds an "Email
                            // Failed" exception, but the loop continues with the next account.
                            if(mailSender.SendEmailFromTemplateBYXML(filename, emailVO, "ENT",file))
                            {
                                response.Info.AppendLine("Email sent Account No. : " + row.AccountNbr.ToString().PadRight(10, ' ') + "\tPermit Type : " + row.PermitName.PadRight(4, ' ') + "\tEmail ID : " + toemail + "\t Permit No. : " + row.PermitNumber);
                                response.SuccessRecords++;
                            }
                            else
                            {
                                fCount++;
                                response.Info.AppendLine("Email Failed Account No. : " + row.AccountNbr.ToString().PadRight(10, ' ') + "\tPermit Type : " + row.PermitName.PadRight(4, ' ') + "\tEmail ID : " + toemail + "\t Permit No. : " + row.PermitNumber);
                                response.SuccessFlag = false;
                                response.InsertException(new Exception("Email Failed"));
                            }
                        }
                        bh.CommonProcess("End - Restriction Notification Emails.");
                        // The report is built only when every insert and email step finished
                        // without throwing. A false send result does not block it.
                        var permitReportNew = new PermitReport();
                        permitReportNew.generateRestrictionNotificationReport(context, restrictionNotificationVos);

                    }
                    catch (Exception e)
                    {
                        response.SuccessFlag = false;
                        bh.CommonProcess("Exception in Sending Notification Emails");
                        bh.CommonProcess("Exception Message:" + e.Message);
                        bh.CommonProcess("Exception StackTrace:" + e.StackTrace);
                        response.InsertException(e);
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the inner block, such as a null input list. It adds the
                // message to Info and closes the run with status E.
                response.SuccessFlag = false;
                bh.CommonProcess("Exception in Sending Notification");
                bh.CommonProcess("Exception Message:" + e.Message);
                bh.CommonProcess("Exception StackTrace:" + e.StackTrace);
                response.Info.Append("Exception while BatchProcessServiceImpl.SendRestrictionNotifications()" + e.Message);
                response.InsertException(e);
                logger.fatal("Exception in BatchProcessServiceImpl.SendRestrictionNotifications():" + e);
            }
            finally
            {
                logger.debug("Exiting BatchProcessServiceImpl.SendRestrictionNotifications()");
                if (bh != null)
                {
                    // The response summary is written in finally, so the log shows the parameters
                    // and counters even after a failure.
                    bh.CommonProcess(response.toString());
                    bh.DisplayLog();
                }
            }
            // Closes the batch row opened with code RST; the flag is false if any email returned
            // false or any exception was caught.
            batchProcessEndTask(context, response.SuccessFlag, "RST", onlineBatchDto.BatchId);
            logger.debug("Exiting BatchProcessServiceImpl.SendRestrictionNotifications()");
            return response;
        }

        /// <summary>
        /// Starts a restriction notification job on the server at
        /// RestrictionNotificationGPServerURL. It calls that URL with the restriction update date
        /// and a new job id, and reports the jobId the server returns. No batch process row is
        /// written for this job. Unlike the other jobs, a failure is rethrown to the caller,
        /// wrapped with the method name, after the finally block has flushed the log. SuccessFlag
        /// becomes true only when the JSON reply is an object containing a jobId key.
        /// </summary>
        public BatchResponse ExecuteGPRestrictionNotificationTool(SessionContext context, AppErrors appErrors, string operationCode, DateTime restrictionupdatedate)
        {
            logger.debug("Entering BatchProcessServiceImpl.ExecuteGPRestrictionNotificationTool()");
            BatchResponse response = new BatchResponse();
            response.SuccessFlag = false;
            response.SuccessRecords = 0;
            response.AddPara("UserId", context.UserId);
            response.AddPara("operationCode", operationCode);
            response.AddPara("processDate", StringUtil.DateToString(DateTime.Now));
            response.AddPara("restrictionupdatedate", StringUtil.DateToString(restrictionupdatedate));

            
            BatchLogger bh = new BatchLogger("RestrictionNotification");
            bh.FilePrefix = "RestrictionNotification";
            bh.CommonProcess("Entering ExecuteGPRestrictionNotificationTool().");
            try
            {
                McsPermitRestrictionNotificationDao notificationDao = odowDaoFactory.getMcsPermitRestrictionNotificationDao();
                // A job id is drawn from the notification DAO and recorded on the response before
                // the request is built, so it appears in the log even if the call fails.
                var jobId = notificationDao.getRestrictionNotificationJobId();
                response.AddPara("JobID", Convert.ToString(jobId));
                // The update date is sent as the epoch value from AppUtil.GetEpochUTCDate. The
                // "##" custom format writes the long as plain digits with no group separators.
                long timestamtp = AppUtil.GetEpochUTCDate(restrictionupdatedate);
                string dtime = timestamtp.ToString("##");
                string batchservURL = ODOWSettings.RestrictionNotificationGPServerURL;
                StringBuilder sbparam = new StringBuilder();
                // The query string starts with "?" and then carries four URL-encoded parameters.
                // The literal "env%3A" is the already-encoded form of "env:", and the value given
                // as {2} fills both the env:outSR and env:processSR parameters.
                sbparam.AppendFormat("?", "json");
                sbparam.AppendFormat("input_restriction_update_dt={0}&input_job_id={1}&env%3AoutSR={2}&env%3AprocessSR={2}&f={3}", HttpUtility.UrlEncode(dtime), HttpUtility.UrlEncode(jobId.ToString()+""), HttpUtility.UrlEncode("102113"), HttpUtility.UrlEncode("pjson"));
                HttpWebRequest httpWebRequest = WebRequest.Create(batchservURL + sbparam) as HttpWebRequest;
                httpWebRequest.Credentials = new NetworkCredential("<user-name>", "<password>", "<domain>");
                // The request uses the default GET method. GetResponse throws WebException for a
                // non-success HTTP status, which reaches the catch and is rethrown; the using
                // block disposes the response.
                using (HttpWebResponse webResponse = httpWebRequest.GetResponse() as HttpWebResponse)
                {
                    Stream responseStream = webResponse.GetResponseStream();
                    StreamReader multipartResponseReader = new StreamReader(responseStream);
                    var responseVal = multipartResponseReader.ReadToEnd();
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    // JavaScriptSerializer returns a dictionary for a JSON object. Any other JSON
                    // shape makes the as-cast null and leaves SuccessFlag false without raising an
                    // exception.
                    IDictionary<String, object> deserializedVal = js.DeserializeObject(responseVal) as IDictionary<string, object>;

                    if (deserializedVal != null && deserializedVal.ContainsKey("jobId"))
                    {
                        // A jobId that is not a JSON string becomes null under the as-cast, and
                        // the Info text then ends right after the equals sign.
                        string batchid = deserializedVal["jobId"] as string;
                        response.Info.Append("Batch jobId = "+ batchid);
                        response.SuccessFlag = true;
                    }
                }
                
            }
            catch (Exception e)
            {                
                logger.fatal("Exception in BatchProcessServiceImpl.ExecuteGPRestrictionNotificationTool():" + e);
                // The original exception is kept as the inner exception. The finally block below
                // still logs the response before the exception leaves the method.
                throw new Exception("Exception in BatchProcessServiceImpl.ExecuteGPRestrictionNotificationTool():" + e.Message, e);
            }
            finally
            {
                logger.debug("Exiting BatchProcessServiceImpl.ExecuteGPRestrictionNotificationTool()");
                if (bh != null)
                {
                    bh.CommonProcess(response.toString());
                    bh.DisplayLog();
                }
            }
            logger.debug("Exited BatchProcessServiceImpl.ExecuteGPRestrictionNotificationTool()");
            return response;
        }     

        /// <summary>
        /// Releases held work-queue items as of ValidateDate. Items due for approval get queue and
        /// application status "A", items due for submission get "S", and the permit contact of each
        /// item is emailed. The approval ids are fetched first and passed into the submit query,
        /// and an id in both lists takes the approval branch because that test comes first. The
        /// hold-queue report runs after the batch row is closed, so an exception there reaches the
        /// caller. processdate is only logged.
        /// </summary>
        public BatchResponse ExecuteQueueHoldBatchJob(SessionContext context, AppErrors appErrors, string operationCode, DateTime ValidateDate,DateTime processdate)
        {
            logger.debug("Entering BatchProcessServiceImpl.ExecuteQueueHoldBatchJob()");
            // One TransLog instance serves every permit in the run.
            TransLog transLog = new TransLog();
            BatchResponse response = new BatchResponse();
            response.SuccessFlag = true;
            response.SuccessRecords = 0;
            response.AddPara("UserId", context.UserId);
            response.AddPara("operationCode", operationCode);
            response.AddPara("processDate", StringUtil.DateToString(processdate));
            response.AddPara("ValidateDate", StringUtil.DateToString(ValidateDate));


            BatchLogger bh = new BatchLogger("BatchHoldQueue");
            bh.FilePrefix = "BatchHoldQueue";
            bh.CommonProcess("Entering ExecuteQueueHoldBatchJob()");
            OnlineBatchProcessDto onlineBatchDto = batchProcessStartTask(context, "HQB");
            insertBatchProcessDetail(onlineBatchDto, "Entering ExecuteQueueHoldBatchJob()");
            int fCount = 0;
            // Declared outside the try so that the report after batchProcessEndTask can use it.
            // Outside "U" mode, or when the fetch fails, it stays empty and the report receives an
            // empty list.
            List<PermitVo> permitVos = new List<PermitVo>();
            try
            {
                if (operationCode == "U")
                {
                    // Code table PMTTRNS is read once per run and supplies the display text for
                    // each supplement type in the loop below.
                    List<CodeTableDto> codeTableDtos = GenServiceFactory.getCodeTableService().getAllCodeTable("PMTTRNS");
                    List<int> approvequeueId = odowDaoFactory.getODWorkQueueDao().getHoldedQueueIdForApproval(ValidateDate);
                    List<int> submitqueueId = odowDaoFactory.getODWorkQueueDao().getHoldedQueueIdForSubmit(ValidateDate, approvequeueId);
                    // TotalRecords counts queue ids, while the loop runs over the PermitVo rows
                    // fetched for those ids. The Failure detail, TotalRecords minus
                    // SuccessRecords, therefore reflects any gap between the two as well as caught
                    // failures.
                    response.TotalRecords = approvequeueId.Count + submitqueueId.Count;
                    List<int> queueId = new List<int>();
                    queueId.AddRange(approvequeueId);
                    queueId.AddRange(submitqueueId);
                    permitVos = odowDaoFactory.getODSupplementDao().getPermitVosByQueueId(queueId);
                    bh.CommonProcess("Start - Updating Data  & sending Email For  Queue Hold Batch Job.");
                    foreach (PermitVo permitVo in permitVos)
                    {
                        String toemail = null;
                        // The recipient is the permit contact's email when the contact id is above
                        // zero and the email is not blank after trimming; otherwise it is the
                        // restriction admin address. The contact lookup sits outside the per-item
                        // try, so a null contact throws to the outer catch and ends the loop.
                        if (permitVo.ContactUid > 0)
                        {
                            McsPermitContactsDto mcspermitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(permitVo.ContactUid);
                            if (mcspermitContactsDto.EmailId != null && mcspermitContactsDto.EmailId.Trim() != string.Empty)
                            {
                                toemail = mcspermitContactsDto.EmailId;
                            }
                            else
                            {
                                toemail = ODOWSettings.RestrictionAdminMailId;
                            }
                        }
                        else
                        {
                            toemail = ODOWSettings.RestrictionAdminMailId;
                        }

                        // The first code table entry whose code equals SupTypeInd supplies the
                        // description; for example, code X with English text T gives "X - T".
                        // French text is used only when the user language preference is exactly
                        // "F". With no match, the description keeps whatever value the row was
                        // fetched with.
                        foreach (CodeTableDto codeTableDto in codeTableDtos)
                        {
                            if (codeTableDto.getTableCode() == permitVo.SupTypeInd)
                            {
                                if (context.UserLanguagePref.Equals("F"))
                                {
                                    permitVo.SupTypeDescription = codeTableDto.TableCode + " - " + codeTableDto.TableF;
                                }
                                else
                                {
                                    permitVo.SupTypeDescription = codeTableDto.TableCode + " - " + codeTableDto.TableE;
                                }
                                break;
                            }
                        }
                        try
                        {
                            // Membership in the approval list decides the branch, and that list is
                            // checked first. A row whose queue id is in neither list gets no
                            // status change, but it is still emailed and counted below.
                            if (approvequeueId.Contains(permitVo.QueueId))
                            {
                                // The queue row is set to "A" and saved through the service with
                                // the batch user and office before the permit itself is touched.
                                var queueOdDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(permitVo.QueueId);
                                queueOdDto.Status = "A";
                                queueOdDto.LastUpdTs = DateTime.Now;
                                queueOdDto.LastUpdUserId = context.UserId;
                                queueOdDto.OfficeId = context.OfficeId;
                                odowServiceLocator.getODWorkQueueService().updateWorkQueue(context, queueOdDto);

                                ODSupplementDto supplementOdDto = odowServiceLocator.getODSupplementService().getSupplemetDetailsByQueueId(permitVo.AccountNbr, permitVo.QueueId);
                                // Puts this supplement's session number and transaction id on the
                                // shared context, so the TransLog entries that follow are written
                                // under that transaction id.
                                odowServiceLocator.getPermitService().setSessionNbrAndTransectionIdInContext(context, supplementOdDto);
                                ODPermitDto permitOdDto = odowServiceLocator.getPermitService().getPermitDto(supplementOdDto.AccountNbr, supplementOdDto.PermitCode, supplementOdDto.PermitYear, supplementOdDto.SupplimentSeqNbr, supplementOdDto.PermitMm);
                                var odPermitHistDto = odowServiceLocator.getPermitService().convertToPermitHistDto(permitOdDto);
                                odowDaoFactory.getPermitDao().insertPermitODOWHist(odPermitHistDto);
                                // The history insert is logged first, as an insert. The "B" entry
                                // then snapshots the permit through getString before any field
                                // changes, and the "A" entry after UpdateForWorkflow snapshots the
                                // changed row. Moving the field assignments above the "B" entry
                                // would make both snapshots the same.
                                transLog.insertTransLog(context, context.TransectionId,
                                    DBTablesNames.MCS_PERMIT_ODOW_HIST, "I",
                                    "A", TransLog.BLANK,
                                    odPermitHistDto.getString());
                                transLog.insertTransLog(context, context.TransectionId,
                                    DBTablesNames.MCS_PERMIT_ODOW, "U",
                                    "B", TransLog.BLANK, permitOdDto.getString());

                                permitOdDto.PermitAppStatus = "A";
                                permitOdDto.AppStatusDate = DateTime.Now;
                                permitOdDto.LastUpdTs = DateTime.Now;
                                permitOdDto.LastUpdUserId = context.UserId;
                                permitOdDto.OfficeId = context.OfficeId;
                                // UpdateForWorkflow gets the key fields separately from the DTO
                                // that carries the new values.
                                odowDaoFactory.getPermitDao().UpdateForWorkflow(permitOdDto.AccountNbr, permitOdDto.PermitCD,
                                    permitOdDto.PermitCCYY, permitOdDto.SeqNbr, permitOdDto, permitOdDto.PermitMm);
                                transLog.insertTransLog(context, context.TransectionId,
                                    DBTablesNames.MCS_PERMIT_ODOW, "U",
                                    "A", TransLog.BLANK,
                                    permitOdDto.getString());

                                // permitVo carries the status text from
                                // ApplicationStatusDictionary into the report generated at the end
                                // of the job.
                                permitVo.PermitAppStatus = ODOWConstants.ApplicationStatus.ApplicationStatusDictionary["A"];

                            }
                            else if (submitqueueId.Contains(permitVo.QueueId))
                            {
                                // Mirrors the approval branch, with "S" as both the queue status
                                // and the application status and the same history and TransLog
                                // order.
                                var queueOdDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(permitVo.QueueId);
                                queueOdDto.Status = "S";
                                queueOdDto.LastUpdTs = DateTime.Now;
                                queueOdDto.LastUpdUserId = context.UserId;
                                queueOdDto.OfficeId = context.OfficeId;
                                odowServiceLocator.getODWorkQueueService().updateWorkQueue(context, queueOdDto);
                                ODSupplementDto supplementOdDto = odowServiceLocator.getODSupplementService().getSupplemetDetailsByQueueId(permitVo.AccountNbr, permitVo.QueueId);
                                odowServiceLocator.getPermitService().setSessionNbrAndTransectionIdInContext(context, supplementOdDto);
                                ODPermitDto permitOdDto = odowServiceLocator.getPermitService().getPermitDto(supplementOdDto.AccountNbr, supplementOdDto.PermitCode, supplementOdDto.PermitYear, supplementOdDto.SupplimentSeqNbr, supplementOdDto.PermitMm);
                                var odPermitHistDto = odowServiceLocator.getPermitService().convertToPermitHistDto(permitOdDto);
                                odowDaoFactory.getPermitDao().insertPermitODOWHist(odPermitHistDto);
                                transLog.insertTransLog(context, context.TransectionId,
                                    DBTablesNames.MCS_PERMIT_ODOW_HIST, "I",
                                    "A", TransLog.BLANK,
                                    odPermitHistDto.getString());
                                transLog.insertTransLog(context, context.TransectionId,
                                    DBTablesNames.MCS_PERMIT_ODOW, "U",
                                    "B", TransLog.BLANK, permitOdDto.getString());

                                permitOdDto.PermitAppStatus = "S";
                                permitOdDto.AppStatusDate = DateTime.Now;
                                permitOdDto.LastUpdTs = DateTime.Now;
                                permitOdDto.LastUpdUserId = context.UserId;
                                permitOdDto.OfficeId = context.OfficeId;
                                odowDaoFactory.getPermitDao().UpdateForWorkflow(permitOdDto.AccountNbr, permitOdDto.PermitCD,
                                    permitOdDto.PermitCCYY, permitOdDto.SeqNbr, permitOdDto, permitOdDto.PermitMm);
                                transLog.insertTransLog(context, context.TransectionId,
                                    DBTablesNames.MCS_PERMIT_ODOW, "U",
                                    "A", TransLog.BLANK,
                                    permitOdDto.getString());
                                permitVo.PermitAppStatus = ODOWConstants.ApplicationStatus.ApplicationStatusDictionary["S"];
                            }

                            // The email is built for every item that reached this point, with the
                            // supplement type description worked out above as the permit type.
                            var emailVO = new EmailVo();
                            emailVO.AccountNbr = permitVo.AccountNbr;
                            emailVO.ApplicationNbr = permitVo.ApplicationNbr;
                            emailVO.LegalName = permitVo.LegalName;
                            emailVO.PermitType = permitVo.SupTypeDescription;
                            // The link in the email is the external application URL plus the login
                            // path.
                            string applUrl = UtilSettings.ExternalApplicationUrl + "/Login/ProcessRequest/Login";
                            emailVO.ApplUrl = applUrl;
                            emailVO.JALROTORContactNo = ODOWSettings.TelNoHelp;
                            emailVO.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                            string[] file = null;
                            MailSender mailSender = new MailSender(toemail, "", string.Empty);
                            List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();
                            letterTemplateDtos = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("HOLDQUEUE", null, "E", string.Empty);
                            // As in the restriction job, the last HOLDQUEUE template is used, and
                            // an empty list throws into the per-item catch.
                            string filename = letterTemplateDtos[letterTemplateDtos.Count - 1].FileName;

                            // A failed send still counts the item as a success record, since the
                            // status change is already done at this point. Only an "Email Failed"
                            // exception is added, and SuccessFlag is left as it was.
                            if (mailSender.SendEmailFromTemplate(filename, emailVO, "ENT", file))
                            {
                                response.Info.AppendLine("Updated  ACCOUNT_NBR: " + permitVo.AccountNbr.ToString().PadRight(9, ' ') + "\tAPPLICATION_NBR: " + permitVo.ApplicationNbr.ToString().PadRight(9, ' ') + "\tPERMIT_CD: " + permitVo.PermitCD.ToString().PadRight(4, ' ') + "\tPERMIT_CCYY: " + permitVo.PermitCCYY.ToString().PadRight(4, ' ') + "\tPERMIT_MM: " + permitVo.PermitMm.ToString().PadRight(2, ' ') + "\tSUP_NBR: " + permitVo.SuppNbr.ToString().PadRight(2, ' ') + "\tSEQ_NO.: " + permitVo.SeqNbr.ToString() + "\tEmail ID: " + toemail + "\tEmail Sent: YES");
                            }
                            else
                            {
                                response.Info.AppendLine("Updated  ACCOUNT_NBR: " + permitVo.AccountNbr.ToString().PadRight(9, ' ') + "\tAPPLICATION_NBR: " + permitVo.ApplicationNbr.ToString().PadRight(9, ' ') + "\tPERMIT_CD: " + permitVo.PermitCD.ToString().PadRight(4, ' ') + "\tPERMIT_CCYY: " + permitVo.PermitCCYY.ToString().PadRight(4, ' ') + "\tPERMIT_MM: " + permitVo.PermitMm.ToString().PadRight(2, ' ') + "\tSUP_NBR: " + permitVo.SuppNbr.ToString().PadRight(2, ' ') + "\tSEQ_NO.: " + permitVo.SeqNbr.ToString() + "\tEmail ID: " + toemail + "\tEmail Sent: No ");
                                response.InsertException(new Exception("Email Failed"));
                            }
                            response.SuccessRecords++;
                        }
                        catch (Exception e)
                        {
                            // Any failure in the status change or email marks the item Failed with
                            // its keys and recipient, clears SuccessFlag and continues with the
                            // next item.
                            fCount++;
                            response.SuccessFlag = false;
                            response.Info.AppendLine("Failed  ACCOUNT_NBR: " + permitVo.AccountNbr.ToString().PadRight(9, ' ') + "\tAPPLICATION_NBR: " + permitVo.ApplicationNbr.ToString().PadRight(9, ' ') + "\tPERMIT_CD: " + permitVo.PermitCD.ToString().PadRight(4, ' ') + "\tPERMIT_CCYY: " + permitVo.PermitCCYY.ToString().PadRight(4, ' ') + "\tPERMIT_MM: " + permitVo.PermitMm.ToString().PadRight(2, ' ') + "\tSUP_NBR: " + permitVo.SuppNbr.ToString().PadRight(2, ' ') + "\tSEQ_NO.: " + permitVo.SeqNbr.ToString() + "\tEmail ID: " + toemail + "\tEmail Sent: No ");
                            response.InsertException(e);
                        }

                    }
                    bh.CommonProcess("End - Updating Data & Sending Email For Queue Hold Batch Job.");
                }
                // The summary is logged only when the try completes; after an outer failure the
                // log holds the exception lines instead.
                bh.CommonProcess(response.toString());
            }
            catch (Exception e)
            {
                // Catches failures in the queue, code table and contact lookups, which stop the
                // loop for every remaining item.
                response.SuccessFlag = false;
                bh.CommonProcess("Exception in ExecuteQueueHoldBatchJob");
                bh.CommonProcess("Exception Message:" + e.Message);
                bh.CommonProcess("Exception StackTrace:" + e.StackTrace);
                response.Info.Append("Exception while BatchProcessServiceImpl.ExecuteQueueHoldBatchJob()" + e.Message);
                response.InsertException(e);
                logger.fatal("Exception in BatchProcessServiceImpl.ExecuteQueueHoldBatchJob():" + e);
            }
            finally
            {
                // Same count bookkeeping as the other jobs, written before the batch is closed.
                insertBatchProcessDetail(onlineBatchDto, "Total number of records :" + response.TotalRecords);
                insertBatchProcessDetail(onlineBatchDto, "Successful Records :" + response.SuccessRecords);
                insertBatchProcessDetail(onlineBatchDto, "Failure Record :" + (response.TotalRecords - response.SuccessRecords));
                insertBatchProcessDetail(onlineBatchDto, "Exiting ExecuteQueueHoldBatchJob()");
                logger.debug("Exiting BatchProcessServiceImpl.ExecuteQueueHoldBatchJob()");
                if (bh != null)
                {
                    bh.DisplayLog();
                }
            }
            // The batch is closed before the report is generated, so the batch status does not
            // reflect a report failure.
            batchProcessEndTask(context, response.SuccessFlag, "HQB", onlineBatchDto.BatchId);
            logger.debug("Exiting BatchProcessServiceImpl.ExecuteQueueHoldBatchJob()");
            var permitReportNew = new PermitReport();
            // Runs outside any try; an exception here escapes to the caller after the batch row is
            // already closed.
            permitReportNew.generateHoldQueueBatchReport(context,permitVos);
            return response;
        }

        /// <summary>
        /// Closes a run opened by batchProcessStartTask. It finds the batch row by id, code,
        /// creating user and status "P", writes an End detail against it, and then has
        /// updateBatchProcess set status "C" when successFlag is true or "E" otherwise. The context
        /// must carry the user id that opened the run, or the lookup returns nothing and dtos[0]
        /// throws ArgumentOutOfRangeException to the caller.
        /// </summary>
        public void batchProcessEndTask(SessionContext context, bool successFlag, string batchProcessCode, int batchId)
        {
            OnlineBatchProcessDto inputBatchProcessDto = new OnlineBatchProcessDto();
            inputBatchProcessDto.BatchId = batchId;
            inputBatchProcessDto.setCreateUserId(context.getUserId());
            inputBatchProcessDto.setBatchCode(batchProcessCode);
            inputBatchProcessDto.setStatus("P");
            List<OnlineBatchProcessDto> dtos = batchProcessDao.getBatchProcessDtos(inputBatchProcessDto);
            insertBatchProcessDetail(dtos[0], "End");

            if (successFlag)
            {
                updateBatchProcess(context, batchProcessCode, "C", batchId);
            }
            else
            {
                updateBatchProcess(context, batchProcessCode, "E", batchId);
            }
        }

        /// <summary>
        /// Sets the final status of one batch row. The lookup passes the id, code, user and status
        /// "P", and the first returned row gets the new status, the end time and the last-update
        /// fields. An empty result throws on the index and, like any DAO error, is rethrown as
        /// BusinessException.
        /// </summary>
        public void updateBatchProcess(SessionContext context, string batchProcessCode, string status, int batchId)
        {
            logger.debug("Entering OnlineBatchProcessServiceImpl.updateBatchProcess()");
            try
            {
                OnlineBatchProcessDto inputBatchProcessDto = new OnlineBatchProcessDto();
                inputBatchProcessDto.BatchId = batchId;
                inputBatchProcessDto.setBatchCode(batchProcessCode);
                inputBatchProcessDto.setStatus("P");
                inputBatchProcessDto.setCreateUserId(context.getUserId());
                OnlineBatchProcessDto onlineBatch = batchProcessDao.getBatchProcessDtos(inputBatchProcessDto)[0];
                onlineBatch.setStatus(status);
                onlineBatch.setEndTs(DateTime.Now);
                onlineBatch.setLastUpdTs(DateTime.Now);
                onlineBatch.setLastUpdUserId(context.getUserId());
                batchProcessDao.updateBatchProcess(onlineBatch);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception while Fetching OnlineBatchProcessServiceImpl.updateBatchProcess() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching OnlineBatchProcessServiceImpl.updateBatchProcess() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching OnlineBatchProcessServiceImpl.updateBatchProcess() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching OnlineBatchProcessServiceImpl.updateBatchProcess() from database." + e.Message, e);
            }
            logger.debug("Exiting OnlineBatchProcessServiceImpl.updateBatchProcess()");
        }

        /// <summary>
        /// Opens a run. It inserts a batch row with status "P", DateTime.MinValue as the end time
        /// (which updateBatchProcess later replaces) and the context's IP address, then adds a
        /// Start detail. Callers pass the returned DTO to insertBatchProcessDetail and its BatchId
        /// to batchProcessEndTask.
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(SessionContext context, string batchProcessCode)
        {
            string ipAddress;
            ipAddress = context.getipAddress();
            OnlineBatchProcessDto batchProcessDto = insertBatchProcess(context, context.getUserId(), batchProcessCode, "P", DateTime.MinValue, ipAddress);
            insertBatchProcessDetail(batchProcessDto, "Start");
            return batchProcessDto;
        }

        /// <summary>
        /// Builds and inserts one batch row with a fresh id from getBatchIdNo. Start and
        /// last-update times are both DateTime.Now, EmailAddr is blank, and the office and
        /// workstation come from the context. Any failure, DAO or otherwise, is logged and rethrown
        /// as BusinessException. The returned DTO is the one inserted, carrying its new BatchId.
        /// </summary>
        public OnlineBatchProcessDto insertBatchProcess(SessionContext context, string userId, string batchProcessCode, string status, DateTime endTime, string ipAddress)
        {
            logger.debug("Entering BatchProcessServiceImpl.insertBatchProcess()");
            OnlineBatchProcessDto dto = new OnlineBatchProcessDto();
            try
            {
                int batchId = batchProcessDao.getBatchIdNo();
                dto.setBatchId(batchId);
                dto.setBatchCode(batchProcessCode);
                dto.setCreateUserId(userId);
                dto.EmailAddr = "";
                dto.setEndTs(endTime);
                dto.setIPAddress(ipAddress);
                dto.setLastUpdTs(DateTime.Now);
                dto.setLastUpdUserId(userId);
                dto.setOfficeId(context.getOfficeId());
                dto.setStartTs(DateTime.Now);
                dto.setStatus(status);
                dto.setWorkStationId(context.getWorkstationId());
                batchProcessDao.insertBatchProcess(dto);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception while Fetching BatchProcessServiceImpl.insertBatchProcess() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.insertBatchProcess() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching BatchProcessServiceImpl.insertBatchProcess() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.insertBatchProcess() from database." + e.Message, e);
            }
            logger.debug("Exiting BatchProcessServiceImpl.insertBatchProcess()");
            return dto;
        }

        /// <summary>
        /// Appends one timestamped activity row to a batch. Each row takes its own id from
        /// getBatchUIdNo and copies the batch id, last-update user, office and workstation from the
        /// batch DTO, so the DTO from batchProcessStartTask supplies them. Failures are rethrown as
        /// BusinessException; inside a job's finally block this skips the rest of that block and
        /// the end task.
        /// </summary>
        public void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, string activity)
        {
            logger.debug("Entering BatchProcessServiceImpl.insertBatchProcessDetail()");
            try
            {
                OnlineBatchProcessDetailDto detailDto = new OnlineBatchProcessDetailDto();
                int uid = batchProcessDao.getBatchUIdNo();
                detailDto.setActivity(activity);
                detailDto.setActivityTs(DateTime.Now);
                detailDto.setBatchId(batchProcessDto.getBatchId());
                detailDto.setLastUpdUserId(batchProcessDto.getLastUpdUserId());
                detailDto.setOfficeId(batchProcessDto.getOfficeId());
                detailDto.setWorkStationId(batchProcessDto.getWorkStationId());
                detailDto.setUID1(uid);
                batchProcessDao.insertBatchProcessDetail(detailDto);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception while Fetching BatchProcessServiceImpl.insertBatchProcessDetail() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.insertBatchProcessDetail() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching BatchProcessServiceImpl.insertBatchProcessDetail() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.insertBatchProcessDetail() from database." + e.Message, e);
            }
            logger.debug("Exiting BatchProcessServiceImpl.insertBatchProcessDetail()");
        }

        /// <summary>
        /// Returns one page of batch rows that match batchProcessDto, for display. currentIndex and
        /// count select the page, the sort arguments order it, and totalcount is handed to the DAO
        /// by ref. Only exceptions are handled here, translated into BusinessException.
        /// </summary>
        public DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, string appType,
            int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount)
        {
            logger.debug("Entering in BatchProcessServiceImpl.getBatchProcessDtosForInquiry()");

            DataSet dataSet = null;

            try
            {

                dataSet = batchProcessDao.getBatchProcessDtosForInquiry(batchProcessDto, appType, currentIndex,
                                                                         SortExpression, SortDirection, count, ref totalcount);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching BatchProcessServiceImpl().getBatchProcessDtosForInquiry() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.getBatchProcessDtosForInquiry() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching BatchProcessServiceImpl().getBatchProcessDtosForInquiry() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.getBatchProcessDtosForInquiry() from database." + e.Message, e);
            }

            logger.debug("Ending BatchProcessServiceImpl.BatchProcessServiceImpl()");
            return dataSet;
        }

        /// <summary>
        /// Thin pass-through to the DAO query, used the same way the end task filters by id, code,
        /// user and status. Errors are rethrown as BusinessException.
        /// </summary>
        public List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto)
        {
            logger.debug("Entering in BatchProcessServiceImpl.getBatchProcessDtos()");
            List<OnlineBatchProcessDto> dtos = new List<OnlineBatchProcessDto>();
            try
            {
                dtos = batchProcessDao.getBatchProcessDtos(batchProcessDto);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching BatchProcessServiceImpl().getBatchProcessDtos() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.getBatchProcessDtos() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching BatchProcessServiceImpl().getBatchProcessDtos() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.getBatchProcessDtos() from database." + e.Message, e);
            }

            logger.debug("Ending BatchProcessServiceImpl.getBatchProcessDtos()");
            return dtos;
        }

        /// <summary>
        /// Returns the activity rows written by insertBatchProcessDetail for one batch id. Errors
        /// are rethrown as BusinessException.
        /// </summary>
        public List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId)
        {
            logger.debug("Entering in BatchProcessServiceImpl.getBatchProcessDetailDtos()");
            List<OnlineBatchProcessDetailDto> dtos = new List<OnlineBatchProcessDetailDto>();
            try
            {

                dtos = batchProcessDao.getBatchProcessDetailDtos(batchId);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching BatchProcessServiceImpl().getBatchProcessDetailDtos() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.getBatchProcessDetailDtos() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching BatchProcessServiceImpl().getBatchProcessDetailDtos() from database." + e.Message, e);
                throw new BusinessException("Exception while Fetching BatchProcessServiceImpl.getBatchProcessDetailDtos() from database." + e.Message, e);
            }

            logger.debug("Ending BatchProcessServiceImpl.getBatchProcessDetailDtos()");
            return dtos;
        }

        /// <summary>
        /// Sends renewal notices for permits of the given month and year, optionally for a single
        /// account, and only when operationCode is "R"; other codes open and close the batch with
        /// zero counts. Each dataset row whose permit definition value is "Y" adds a permit and its
        /// account. Accounts with an email get one protected PDF notice per permit code by email,
        /// and accounts without one get a PDF per permit code, merged into a single print file.
        /// Counts are per account and permit-code group, and three responses keep the overall,
        /// email and print totals apart.
        /// </summary>
        public BatchResponse UpdateRenewalBatchProcessStatus(SessionContext context, AppErrors appErrors,
                                                           string operationCode, int month, int year,
                                                           string appUrl, int accountNo)
        {
            logger.debug("Entering BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus()");
            BatchResponse response = new BatchResponse();
            BatchResponse rwc_emailResponse = new BatchResponse();
            BatchResponse rwc_printResponse = new BatchResponse();
            response.SuccessFlag = true;
            rwc_emailResponse.SuccessFlag = true;
            rwc_printResponse.SuccessFlag = true;
            response.AddPara("UserId", context.UserId);
            response.AddPara("operationCode", operationCode);
            response.AddPara("month", Convert.ToString(month));
            response.AddPara("year", Convert.ToString(year));
            // An account number of -1 is shown as an empty parameter in the log.
            response.AddPara("accountNo", accountNo == -1 ? string.Empty : accountNo.ToString());
            // errorRecord is the failure count used in the final detail rows. It rises on each
            // failed group and once more on each block-level catch, which adds no group. For
            // example, 4 groups with one failed send give Successful 3 and Failure 1.
            int errorRecord = 0;
            response.TotalRecords = 0;
            response.SuccessRecords = 0;
            rwc_emailResponse.TotalRecords = 0;
            rwc_emailResponse.SuccessRecords = 0;
            rwc_printResponse.SuccessRecords = 0;
            rwc_printResponse.TotalRecords = 0;

            BatchLogger bh = new BatchLogger("BatchRenewal");
            bh.FilePrefix = "RWC_GENERAL";
            bh.CommonProcess("Entering UpdateRenewalBatchProcessStatus().");
            OnlineBatchProcessDto onlineBatchDto = batchProcessStartTask(context, "RWC");
            insertBatchProcessDetail(onlineBatchDto, "Entering UpdateRenewalBatchProcessStatus().");

            bh.CommonProcess("Start - Renewal Notice notification.");

            try
            {
                // The same renewal notice dataset feeds the expiration reminder job; here rows are
                // filtered by permit definition.
                DataSet renewalDataSet = odowServiceLocator.getPermitService().getRenewalNoticeDataSet(context, month, year, accountNo);
                List<ODAccountDto> accountList = new List<ODAccountDto>();
                List<ODPermitDto> permitsList = new List<ODPermitDto>();
                List<ODAccountDto> accountbyEmailList = new List<ODAccountDto>();
                List<ODAccountDto> accountWoEmailList = new List<ODAccountDto>();
                List<ODSupplementDto> supList = new List<ODSupplementDto>();
                var permitReportNew = new PermitReport();
                if (operationCode == "R")
                {
                    response.SuccessRecords = 0;

                    foreach (DataRow row in renewalDataSet.Tables[0].Rows)
                    {
                        // A row is kept only when the permit definition fetched for BaseJuris, its
                        // PERMIT_CD, the argument 105 and its PERMIT_SEQ_NBR exists and returns
                        // "Y". Rows without a definition are skipped without any log line.
                        var cdPermitDefinitionDto1 = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, row["PERMIT_CD"].ToString(), 105, StringUtil.ConvertToInt(row["PERMIT_SEQ_NBR"].ToString()));
                        if (cdPermitDefinitionDto1 != null && cdPermitDefinitionDto1.getPropertyValue() == "Y")
                        {
                            // The direct unboxing needs ACCOUNT_NBR and SEQ_NBR as Int32 and
                            // PERMIT_CCYY and PERMIT_MM as Int16. Any failure in this loop goes to
                            // the outer catch and stops the whole job before any notice is sent.
                            ODPermitDto pdto = odowServiceLocator.getPermitService().getPermitDto((int)row["ACCOUNT_NBR"], row["PERMIT_CD"].ToString(), (Int16)row["PERMIT_CCYY"], (int)row["SEQ_NBR"], (Int16)row["PERMIT_MM"]);
                            ODSupplementDto supdto = odowServiceLocator.getODSupplementService().getSupplement(pdto.AccountNbr, pdto.PermitCD, pdto.PermitCCYY, pdto.SeqNbr, pdto.SuppNbr, pdto.PermitMm);
                            // The permit number comes from the supplement row so that the email
                            // can list it.
                            pdto.PermitNbr = supdto.PermitNbr;
                            permitsList.Add(pdto);
                            // accountList gets one entry per kept row, so an account with three
                            // permits appears three times. The emailAccounts and printingAccounts
                            // lists below make sure each account is handled once.
                            ODAccountDto accinfo = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getAccountDetailsByAccountNbr((int)row["ACCOUNT_NBR"]);
                            accountList.Add(accinfo);
                        }
                    }
                    if (accountList.Count > 0)
                    {
                        // An empty emailId goes to the print list and any other non-null value to
                        // the email list. A null emailId equals neither "" nor string.Empty, so it
                        // lands in the email list only. A null ODBusClientDto throws into the
                        // outer catch.
                        accountbyEmailList = accountList.Where(a => a.getODBusClientDto().emailId != "").ToList();
                        accountWoEmailList = accountList.Where(a => a.getODBusClientDto().emailId == string.Empty).ToList();

                    }
                    else
                    {
                        // With no kept rows, the GEN4032 message text goes to Info and both lists
                        // stay empty, so no notice is sent and the run completes with zero totals.
                        response.Info.Append(IrpSettings.ErrorMessages("GEN4032"));
                    }

                    if (accountbyEmailList.Count > 0)
                    {
                        // The email branch logs to its own subfolder and RWC_EMAIL prefix, flushed
                        // in its own finally block.
                        BatchLogger renewalEmailLogger = new BatchLogger("BatchRenewal/BatchRenewalNotifiedbyEmail");
                        renewalEmailLogger.FilePrefix = "RWC_EMAIL";
                        renewalEmailLogger.CommonProcess("Start - Email notification.");
                        try
                        {
                            //Email services
                            List<ODPermitDto> emailAccountWithPermitsDto = new List<ODPermitDto>();
                            List<ODPermitDto> emailPermitGroupedDto = new List<ODPermitDto>();
                            List<int> emailAccounts = new List<int>();
                            //for each emailenabled Account Permit will be seggregated
                            for (int i = 0; i < accountbyEmailList.Count; i++)
                            {
                                List<string> emailPermtis = new List<string>();
                                // Skips repeated entries of the same account, which come from
                                // accounts having several permits.
                                if (!emailAccounts.Contains(accountbyEmailList[i].AccountNbr))
                                {
                                    //Get all emailbased permits for an account
                                    emailAccountWithPermitsDto = permitsList.Where(a => a.AccountNbr == accountbyEmailList[i].AccountNbr).ToList();
                                    emailAccounts.Add(accountbyEmailList[i].AccountNbr);
                                    // select distinct permitcode
                                    for (int j = 0; j < emailAccountWithPermitsDto.Count; j++)
                                    {
                                        // emailPermtis is rebuilt for each account, so every
                                        // distinct permit code of that account is handled exactly
                                        // once.
                                        if (!emailPermtis.Contains(emailAccountWithPermitsDto[j].PermitCD))
                                        {
                                            try
                                            {
                                                //Get all permits with same permit code and generate renewal notice report
                                                emailPermitGroupedDto = emailAccountWithPermitsDto.Where(e => e.PermitCD == emailAccountWithPermitsDto[j].PermitCD).ToList();
                                                emailPermtis.Add(emailAccountWithPermitsDto[j].PermitCD);
                                                if (emailPermitGroupedDto.Count > 0)
                                                {
                                                    string reportFileName = "";
                                                    // The account and permit code are written onto the
                                                    // shared context before the report call, which
                                                    // receives the context, and they remain there after
                                                    // the job ends.
                                                    context.PermitAccountNo = accountbyEmailList[i].AccountNbr;
                                                    context.PermitCd = emailAccountWithPermitsDto[j].PermitCD;
                                                    // generateRenewalNotice returns the path of the PDF
                                                    // that is protected and attached below.
                                                    reportFileName = permitReportNew.generateRenewalNotice(context, emailPermitGroupedDto, true, false, month, year, "E", "");

                                                    MailSender mailSender = new MailSender(accountbyEmailList[i].getODBusClientDto().emailId, "", "");
                                                    EmailVo emailVO = new EmailVo();
                                                    //Get list of permit number
                                                    List<string> permitNBr = emailPermitGroupedDto.Select(x => x.PermitNbr).ToList();
                                                    emailVO.PermitNumber = string.Join(", ", permitNBr);
                                                    emailVO.LegalName = accountbyEmailList[i].ODBusClientDto.BussName.Trim();
                                                    emailVO.AccountNbr = context.PermitAccountNo;
                                                    emailVO.JALROTORContactNo = ODOWSettings.TelNoHelp;
                                                    emailVO.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                                                    string permitType = PermitDataLayer.Dao.odowDaoFactory.getCdPermitTypesDao().getcdPermitType(context.PermitCd);
                                                    emailVO.PermitType = permitType;
                                                    string applUrl = appUrl + "/Login/ProcessRequest/Login";
                                                    emailVO.ApplUrl = applUrl;
                                                    List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();
                                                    // The last RENEWAL template entry for O/O supplies
                                                    // both the folder (TemplateId) and the file name,
                                                    // joined with a backslash; for example, id T1 and
                                                    // file R.xslt give "T1\R.xslt".
                                                    letterTemplateDtos = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("RENEWAL", null, "E", "O/O");
                                                    string templateFileName = letterTemplateDtos[letterTemplateDtos.Count - 1].FileName;

                                                    string templatevalue = letterTemplateDtos[letterTemplateDtos.Count - 1].TemplateId + "\\" + templateFileName;
                                                    // The notice is protected with
                                                    // AppUtil.protectPdfFile before it is attached, so
                                                    // the email carries the protected file.
                                                    string[] file = null;
                                                    //Protect file
                                                    AppUtil.protectPdfFile(reportFileName);

                                                    //Attached protected file
                                                    mailSender.attachFile(reportFileName);
                                                    // A false send result is a group failure: it adds to
                                                    // errorRecord and clears both email and overall
                                                    // flags, but the loop continues.
                                                    if (mailSender.SendEmailFromTemplate(templatevalue, emailVO, "O/O", file))
                                                    {
                                                        rwc_emailResponse.Info.AppendLine("Email Sent    ACCOUNT_NBR : " + accountbyEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + emailAccountWithPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tEMAIL_ID : " + accountbyEmailList[i].getODBusClientDto().emailId);
                                                        rwc_emailResponse.SuccessRecords++;
                                                        response.SuccessRecords++;
                                                    }
                                                    else
                                                    {
                                                        errorRecord++;
                                                        rwc_emailResponse.Info.AppendLine("Email Failed  ACCOUNT_NBR : " + accountbyEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + emailAccountWithPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tEMAIL_ID : " + accountbyEmailList[i].getODBusClientDto().emailId);
                                                        rwc_emailResponse.SuccessFlag = false;
                                                        response.SuccessFlag = false;
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                // A throw anywhere in a group, whether in the
                                                // report, template, protection or send, fails only
                                                // that group. The group and overall totals still
                                                // rise after the catch.
                                                errorRecord++;
                                                response.SuccessFlag = false;
                                                rwc_emailResponse.SuccessFlag = false;
                                                rwc_emailResponse.InsertException(e);
                                                response.InsertException(e);
                                                renewalEmailLogger.CommonProcess("Exception in sending notification");
                                                renewalEmailLogger.CommonProcess("Exception Message:" + e.Message);
                                                renewalEmailLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                                                rwc_emailResponse.Info.Append("Exception while BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus()" + e.Message);
                                                response.Info.Append("Exception while BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus()" + e.Message);
                                                logger.fatal("Exception in BatchProcessServiceImpl.SendNotification:" + e);
                                            }
                                            // Totals count groups reached, successful or not, so
                                            // TotalRecords here equals the number of account and
                                            // permit-code groups handled by email.
                                            rwc_emailResponse.TotalRecords++;
                                            response.TotalRecords++;
                                        }
                                    }
                                }

                            }
                            renewalEmailLogger.CommonProcess(rwc_emailResponse.toString());
                            renewalEmailLogger.CommonProcess("End - Email Notification.");
                        }
                        catch (Exception e)
                        {
                            // Catches failures outside the per-group try, such as a null business
                            // client while grouping. Remaining email groups are skipped, and the
                            // print branch still runs.
                            errorRecord++;
                            response.SuccessFlag = false;
                            rwc_emailResponse.SuccessFlag = false;
                            renewalEmailLogger.CommonProcess("Exception in sending notification");
                            renewalEmailLogger.CommonProcess("Exception Message:" + e.Message);
                            renewalEmailLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                            response.Info.Append("Exception while BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus()" + e.Message);
                            response.InsertException(e);
                            logger.fatal("Exception in BatchProcessServiceImpl.SendNotification:" + e);
                        }
                        finally
                        {
                            logger.debug("Exiting BatchProcessServiceImpl.SendNotification");
                            if (renewalEmailLogger != null)
                            {
                                // Flushes the email log under the RWC_EMAIL name, whether or not
                                // the block threw.
                                renewalEmailLogger.DisplayLogByDiffFileNameSingFolder("RWC_EMAIL");
                            }
                        }
                    }

                    //Serivice for account with no email
                    //To transfer files for printing. 
                    if (accountWoEmailList.Count > 0)
                    {
                        // The print branch logs to its own subfolder and RWC_PRINT prefix.
                        BatchLogger renewalTransferPDFLogger = new BatchLogger("BatchRenewal/BatchRenewalTransferredforPrinting");
                        renewalTransferPDFLogger.FilePrefix = "RWC_PRINT";
                        renewalTransferPDFLogger.CommonProcess("Start - PDF Files transferred for Printing.");
                        try
                        {
                            //Inilization of Variables
                            List<ODPermitDto> printingPermitsDto = new List<ODPermitDto>();
                            List<ODPermitDto> printingPermitGroupedDto = new List<ODPermitDto>();
                            List<int> printingAccounts = new List<int>();
                            // Collects only the files generated without error; these are the
                            // inputs to the merge below.
                            List<string> permitFileNameList = new List<string>();
                            //for each account                         
                            for (int i = 0; i < accountWoEmailList.Count; i++)
                            {
                                List<string> printingPermits = new List<string>();
                                if (!printingAccounts.Contains(accountWoEmailList[i].AccountNbr))
                                {
                                    //Each permit
                                    printingPermitsDto = permitsList.Where(a => a.AccountNbr == accountWoEmailList[i].AccountNbr).ToList();
                                    printingAccounts.Add(accountWoEmailList[i].AccountNbr);
                                    {
                                        // select distinct permitcode
                                        for (int j = 0; j < printingPermitsDto.Count; j++)
                                        {
                                            if (!printingPermits.Contains(printingPermitsDto[j].PermitCD))
                                            {
                                                printingPermitGroupedDto = printingPermitsDto.Where(e => e.PermitCD == printingPermitsDto[j].PermitCD).ToList();
                                                printingPermits.Add(printingPermitsDto[j].PermitCD);
                                                if (printingPermitGroupedDto.Count > 0)
                                                {
                                                    string reportFileName = "";
                                                    context.PermitAccountNo = accountWoEmailList[i].AccountNbr;
                                                    context.PermitCd = printingPermitsDto[j].PermitCD;
                                                    try
                                                    {
                                                        context.PermitAccountNo = accountWoEmailList[i].AccountNbr;
                                                        // The false third argument produces the print form
                                                        // of the notice rather than the email form.
                                                        reportFileName = permitReportNew.generateRenewalNotice(context, printingPermitGroupedDto, false, false, month, year, "E", "");
                                                        //add file name for marge
                                                        permitFileNameList.Add(reportFileName);
                                                        // Success rows log the generated path, so the
                                                        // operator can find each notice before the merge.
                                                        rwc_printResponse.Info.AppendLine("ACCOUNT_NBR : " + accountWoEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + printingPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tPath : " + reportFileName);
                                                        rwc_printResponse.SuccessRecords++;
                                                        response.SuccessRecords++;
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        // A failed print group is logged with an empty path,
                                                        // because reportFileName was never assigned, and its
                                                        // file is left out of the merge.
                                                        rwc_printResponse.SuccessFlag = false;
                                                        response.SuccessFlag = false;
                                                        rwc_printResponse.Info.AppendLine("ACCOUNT_NBR : " + accountWoEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + printingPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tPath : " + reportFileName);
                                                        response.Info.AppendLine("ACCOUNT_NBR : " + accountWoEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + printingPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tPath : " + reportFileName);
                                                        renewalTransferPDFLogger.CommonProcess("Exception Message:" + e.Message);
                                                        renewalTransferPDFLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                                                        response.InsertException(e);
                                                        rwc_printResponse.InsertException(e);
                                                        errorRecord++;
                                                    }
                                                    rwc_printResponse.TotalRecords++;
                                                    response.TotalRecords++;

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //marge Reports
                            //Generate File Name
                            string date = DateTime.Now.ToString("dd.MM.yyyy.hh.mm.ss");
                            // The merged file is named "Renewal_" plus the current time in
                            // dd.MM.yyyy.hh.mm.ss, where hh is the 12-hour clock, so 15:00 and
                            // 03:00 both render as 03. It is then passed through
                            // AppUtil.getReportFileName with the PDF suffix and the user id.
                            string directory = ODOWConstants.ReportFolderPath.Permit.RenewalNoticeBatchProcessSFTP;
                            string FileName = "Renewal_" + date;
                            // The next step merges every collected notice into the SFTP renewal
                            // folder, with IrpSettings.MargeFileSize passed as the size limit.
                            FileName = AppUtil.getReportFileName(FileName, ODOWConstants.CredentialFileSuffix.PDF, context.getUserId());
                            //Marge the reports
                            AppUtil.margeMultiplePdfFiles(permitFileNameList, directory, FileName, IrpSettings.MargeFileSize);

                            renewalTransferPDFLogger.CommonProcess(rwc_printResponse.toString());
                            bh.CommonProcess("End - PDF Files transferred for Printing.");
                        }
                        catch (Exception e)
                        {
                            // A merge or grouping failure fails the print block once, whatever the
                            // number of groups already generated.
                            errorRecord++;
                            response.SuccessFlag = false;
                            renewalTransferPDFLogger.CommonProcess("Exception while transferring PDF files for Printing");
                            renewalTransferPDFLogger.CommonProcess("Exception Message :" + e.Message);
                            renewalTransferPDFLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                            response.Info.Append("Exception while BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus()" + e.Message);
                            response.InsertException(e);
                            logger.fatal("Exception in BatchProcessServiceImpl.TransferringPDFfilesforPrinting:" + e);
                        }
                        finally
                        {
                            logger.debug("Exiting BatchProcessServiceImpl.TransferringPDFfilesforPrinting");
                            if (renewalTransferPDFLogger != null)
                            {
                                renewalTransferPDFLogger.DisplayLogByDiffFileNameSingFolder("RWC_PRINT");
                            }
                        }
                    }
                }
                // Written only when no exception reached the outer catch; group failures do not
                // prevent it.
                insertBatchProcessDetail(onlineBatchDto, "Successfully Completed.");
            }
            catch (Exception e)
            {
                // Catches failures outside the two blocks, including the dataset load and the row
                // loop. It adds one to errorRecord even when no group was counted, so Failure can
                // read 1 with a Total of 0.
                errorRecord++;
                response.SuccessFlag = false;
                response.InsertException(e);
                logger.fatal("Exception in BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus():" + e);
            }
            finally
            {
                // Successful Records is computed here as TotalRecords minus errorRecord, not taken
                // from SuccessRecords.
                insertBatchProcessDetail(onlineBatchDto, "Total number of records :" + response.TotalRecords);
                insertBatchProcessDetail(onlineBatchDto, "Successful Records :" + (response.TotalRecords - errorRecord));
                insertBatchProcessDetail(onlineBatchDto, "Failure Record :" + (errorRecord));
                insertBatchProcessDetail(onlineBatchDto, "Exiting UpdateRenewalBatchProcessStatus()");
                logger.debug("Exiting BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus()");
                bh.CommonProcess(response.toString());
                bh.CommonProcess("End -Renewal Notice notification.");
                if (bh != null)
                {
                    bh.DisplayLogByDiffFileNameSingFolder("RWC_GENERAL");
                }
            }
            // The batch code is RWC; any group or block failure closes it as E.
            batchProcessEndTask(context, response.SuccessFlag, "RWC", onlineBatchDto.BatchId);
            return response;
        }


        /// <summary>
        /// Entry point that takes a single object and runs UpdateRenewalBatchProcessStatus. obj
        /// must be an object[] whose first element is an ArrayList holding, in order: context,
        /// appErrors, operation code, month, year, appUrl and account number. Month and year must
        /// be boxed ints for the casts to succeed, while the account number may be any value whose
        /// ToString parses as an Int32. The returned BatchResponse is discarded.
        /// </summary>
        public void UpdateRenewalBatchProcessStatusAsync(Object obj)
        {
            ArrayList arrObj = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)arrObj[0];
            AppErrors appErrors = (AppErrors)arrObj[1];
            string operationCode = (string)arrObj[2];
            int month = (int)arrObj[3];
            int year = (int)arrObj[4];
            string appUrl = arrObj[5].ToString();
            int acctno = Convert.ToInt32(arrObj[6].ToString());

            UpdateRenewalBatchProcessStatus(context, appErrors, operationCode, month, year, appUrl,acctno);
        }

        /// <summary>
        /// Same argument layout as UpdateRenewalBatchProcessStatusAsync, routed to the expiration
        /// reminder job; the result is discarded as well.
        /// </summary>
        public void ExecuteExpirationReminderNoticeAsync(Object obj)
        {
            ArrayList arrObj = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)arrObj[0];
            AppErrors appErrors = (AppErrors)arrObj[1];
            string operationCode = (string)arrObj[2];
            int month = (int)arrObj[3];
            int year = (int)arrObj[4];
            string appUrl = arrObj[5].ToString();
            int acctno = Convert.ToInt32(arrObj[6].ToString());

            ExecuteExpirationReminderNoticeBatchProcess(context, appErrors, operationCode, month, year , appUrl, acctno);
        }

        /// <summary>
        /// Works like the renewal notice job on the same renewal notice dataset, with three
        /// differences. Rows qualify by permit code instead of by permit definition. An expiration
        /// reminder report over the whole dataset is produced before any notice. One timestamp,
        /// currentdate, is shared by the notices, that report and all three loggers. Notices use
        /// the EXP_REMINDER_NOTICE template, and the merged print file is named "Reminder_" plus
        /// the time.
        /// </summary>
        public BatchResponse ExecuteExpirationReminderNoticeBatchProcess(SessionContext context, AppErrors appErrors,
                                                           string operationCode, int month, int year,
                                                           string appUrl, int accountNo)
        {
            logger.debug("Entering BatchProcessServiceImpl.ExecuteExpirationReminderNoticeBatchProcess()");
            // Captured once, so the ERN_GENERAL, ERN_EMAIL and ERN_PRINT loggers all get the same
            // FilePrefixDatetime and the reports get the same date.
            DateTime currentdate = DateTime.Now;
            BatchResponse response = new BatchResponse();
            BatchResponse erh_emailResponse = new BatchResponse();
            BatchResponse erh_printResponse = new BatchResponse();
            response.SuccessFlag = true;
            erh_emailResponse.SuccessFlag = true;
            erh_printResponse.SuccessFlag = true;
            response.AddPara("UserId", context.UserId);
            response.AddPara("operationCode", operationCode);
            response.AddPara("month", Convert.ToString(month));
            response.AddPara("year", Convert.ToString(year));
            response.AddPara("accountNo", accountNo == -1 ? string.Empty : accountNo.ToString());
            int errorRecord = 0;
            response.TotalRecords = 0;
            response.SuccessRecords = 0;
            erh_emailResponse.TotalRecords = 0;
            erh_emailResponse.SuccessRecords = 0;
            erh_printResponse.SuccessRecords = 0;
            erh_printResponse.TotalRecords = 0;

            BatchLogger bh = new BatchLogger("BatchExpirationReminderNotice");
            bh.FilePrefix = "ERN_GENERAL";
            bh.FilePrefixDatetime = currentdate;
            bh.CommonProcess("Entering ExecuteExpirationReminderNoticeBatchProcess().");
            OnlineBatchProcessDto onlineBatchDto = batchProcessStartTask(context, "ERN");
            insertBatchProcessDetail(onlineBatchDto, "Entering ExecuteExpirationReminderNoticeBatchProcess().");

            bh.CommonProcess("Start - Expiration Reminder Notice notification.");

            try
            {
                // The same renewal notice query as the renewal job, taking the same month, year
                // and account arguments.
                DataSet erDataSet = odowServiceLocator.getPermitService().getRenewalNoticeDataSet(context, month, year, accountNo);
                List<ODAccountDto> accountList = new List<ODAccountDto>();
                List<ODPermitDto> permitsList = new List<ODPermitDto>();
                List<ODAccountDto> accountbyEmailList = new List<ODAccountDto>();
                List<ODAccountDto> accountWoEmailList = new List<ODAccountDto>();
                List<ODSupplementDto> supList = new List<ODSupplementDto>();
                var permitReportNew = new PermitReport();
                if (operationCode == "R")
                {
                    response.SuccessRecords = 0;

                    foreach (DataRow row in erDataSet.Tables[0].Rows)
                    {
                        // A row qualifies when its PERMIT_CD starts with AN, PR or SV, ignoring
                        // case, and the full code is not among
                        // ODOWConstants.EXPIRATION_REMINDER_NOT_ALLOW_PERMITS. A code shorter than
                        // two characters makes Substring throw, which the outer catch turns into a
                        // failed run.
                        if (StringUtil.equalsIgnoreCaseOr(row["PERMIT_CD"].ToString().Substring(0, 2), "AN", "PR", "SV") && !StringUtil.equalsIgnoreCaseOr(row["PERMIT_CD"].ToString(), ODOWConstants.EXPIRATION_REMINDER_NOT_ALLOW_PERMITS))
                        {
                            ODPermitDto pdto = odowServiceLocator.getPermitService().getPermitDto((int)row["ACCOUNT_NBR"], row["PERMIT_CD"].ToString(), (Int16)row["PERMIT_CCYY"], (int)row["SEQ_NBR"], (Int16)row["PERMIT_MM"]);
                            ODSupplementDto supdto = odowServiceLocator.getODSupplementService().getSupplement(pdto.AccountNbr, pdto.PermitCD, pdto.PermitCCYY, pdto.SeqNbr, pdto.SuppNbr, pdto.PermitMm);
                            pdto.PermitNbr = supdto.PermitNbr;
                            permitsList.Add(pdto);
                            ODAccountDto accinfo = PermitDataLayer.Dao.odowDaoFactory.getAccountDao().getAccountDetailsByAccountNbr((int)row["ACCOUNT_NBR"]);
                            accountList.Add(accinfo);
                        }
                    }
                    if (accountList.Count > 0)
                    {
                        // Same split as the renewal job: an empty email means print, any other
                        // non-null value means email, and a null value means email.
                        accountbyEmailList = accountList.Where(a => a.getODBusClientDto().emailId != "").ToList();
                        accountWoEmailList = accountList.Where(a => a.getODBusClientDto().emailId == string.Empty).ToList();
                    }
                    else
                    {
                        response.Info.Append(IrpSettings.ErrorMessages("GEN4032"));
                    }
                    // The report covers every dataset row, qualifying or not, and runs even when
                    // no account qualified, but only in "R" mode.
                    permitReportNew.generateExpirationReminderReport(context, currentdate, erDataSet);

                    if (accountbyEmailList.Count > 0)
                    {
                        BatchLogger ernEmailLogger = new BatchLogger("BatchExpirationReminderNotice/BatchExpirationReminderNotifiedbyEmail");
                        ernEmailLogger.FilePrefix = "ERN_EMAIL";
                        ernEmailLogger.FilePrefixDatetime = currentdate;
                        ernEmailLogger.CommonProcess("Start - Expiration Reminder Email notification.");
                        try
                        {

                            //Email services
                            List<ODPermitDto> emailAccountWithPermitsDto = new List<ODPermitDto>();
                            List<ODPermitDto> emailPermitGroupedDto = new List<ODPermitDto>();
                            List<int> emailAccounts = new List<int>();
                            //for each emailenabled Account Permit will be seggregated
                            for (int i = 0; i < accountbyEmailList.Count; i++)
                            {
                                List<string> emailPermtis = new List<string>();
                                // Each account is handled once even though accountList repeats it
                                // once per qualifying permit.
                                if (!emailAccounts.Contains(accountbyEmailList[i].AccountNbr))
                                {
                                    //Get all emailbased permits for an account
                                    emailAccountWithPermitsDto = permitsList.Where(a => a.AccountNbr == accountbyEmailList[i].AccountNbr).ToList();
                                    emailAccounts.Add(accountbyEmailList[i].AccountNbr);
                                    // select distinct permitcode
                                    for (int j = 0; j < emailAccountWithPermitsDto.Count; j++)
                                    {
                                        if (!emailPermtis.Contains(emailAccountWithPermitsDto[j].PermitCD))
                                        {
                                            try
                                            {
                                                //Get all permits with same permit code and generate expiration reminder report
                                                emailPermitGroupedDto = emailAccountWithPermitsDto.Where(e => e.PermitCD == emailAccountWithPermitsDto[j].PermitCD).ToList();
                                                emailPermtis.Add(emailAccountWithPermitsDto[j].PermitCD);
                                                if (emailPermitGroupedDto.Count > 0)
                                                {
                                                    string reportFileName = "";
                                                    context.PermitAccountNo = accountbyEmailList[i].AccountNbr;
                                                    context.PermitCd = emailAccountWithPermitsDto[j].PermitCD;
                                                    // The shared currentdate and the true email flag go
                                                    // to the reminder report, which returns the PDF to
                                                    // protect and attach.
                                                    reportFileName = permitReportNew.generateExpirationReminderNoticeReport(context, emailPermitGroupedDto, currentdate, true, month, year, "E", "");

                                                    MailSender mailSender = new MailSender(accountbyEmailList[i].getODBusClientDto().emailId, "", "");
                                                    EmailVo emailVO = new EmailVo();
                                                    //Get list of permit number
                                                    List<string> permitNBr = emailPermitGroupedDto.Select(x => x.PermitNbr).ToList();
                                                    emailVO.PermitNumber = string.Join(", ", permitNBr);
                                                    emailVO.LegalName = accountbyEmailList[i].ODBusClientDto.BussName.Trim();
                                                    emailVO.AccountNbr = context.PermitAccountNo;
                                                    emailVO.JALROTORContactNo = ODOWSettings.TelNoHelp;
                                                    emailVO.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                                                    string permitType = PermitDataLayer.Dao.odowDaoFactory.getCdPermitTypesDao().getcdPermitType(context.PermitCd);
                                                    emailVO.PermitType = permitType;
                                                    string applUrl = appUrl + "/Login/ProcessRequest/Login";
                                                    emailVO.ApplUrl = applUrl;
                                                    List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();
                                                    // The last EXP_REMINDER_NOTICE template for O/O
                                                    // supplies the folder and file name, joined as
                                                    // id\file.
                                                    letterTemplateDtos = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("EXP_REMINDER_NOTICE", null, "E", "O/O");
                                                    string templateFileName = letterTemplateDtos[letterTemplateDtos.Count - 1].FileName;

                                                    string templatevalue = letterTemplateDtos[letterTemplateDtos.Count - 1].TemplateId + "\\" + templateFileName;
                                                    string[] file = null;
                                                    //Protect file
                                                    AppUtil.protectPdfFile(reportFileName);

                                                    //Attached protected file
                                                    mailSender.attachFile(reportFileName);

                                                    // A false result clears both flags and adds to
                                                    // errorRecord; the group still counts toward the
                                                    // totals below.
                                                    if (mailSender.SendEmailFromTemplate(templatevalue, emailVO, "O/O", file))
                                                    {
                                                        erh_emailResponse.Info.AppendLine("Email Sent    ACCOUNT_NBR : " + accountbyEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + emailAccountWithPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tEMAIL_ID : " + accountbyEmailList[i].getODBusClientDto().emailId);
                                                        erh_emailResponse.SuccessRecords++;
                                                        response.SuccessRecords++;
                                                    }
                                                    else
                                                    {
                                                        errorRecord++;
                                                        erh_emailResponse.Info.AppendLine("Email Failed  ACCOUNT_NBR : " + accountbyEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + emailAccountWithPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tEMAIL_ID : " + accountbyEmailList[i].getODBusClientDto().emailId);
                                                        erh_emailResponse.SuccessFlag = false;
                                                        response.SuccessFlag = false;
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                // A throw fails only this group, with the exception
                                                // kept on both the email and the overall response.
                                                errorRecord++;
                                                response.SuccessFlag = false;
                                                erh_emailResponse.SuccessFlag = false;
                                                erh_emailResponse.InsertException(e);
                                                response.InsertException(e);
                                                ernEmailLogger.CommonProcess("Exception in sending Expiration Reminder notification");
                                                ernEmailLogger.CommonProcess("Exception Message:" + e.Message);
                                                ernEmailLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                                                erh_emailResponse.Info.Append("Exception while BatchProcessServiceImpl.ExecuteExpirationReminderNoticeBatchProcess()" + e.Message);
                                                response.Info.Append("Exception while BatchProcessServiceImpl.ExecuteExpirationReminderNoticeBatchProcess()" + e.Message);
                                                logger.fatal("Exception in BatchProcessServiceImpl.ExpirationReminderSendNotification:" + e);
                                            }
                                            erh_emailResponse.TotalRecords++;
                                            response.TotalRecords++;
                                        }
                                    }
                                }

                            }
                            ernEmailLogger.CommonProcess(erh_emailResponse.toString());
                            ernEmailLogger.CommonProcess("End - Email Expiration Reminder Notification.");
                        }
                        catch (Exception e)
                        {
                            // Ends the email branch for all remaining accounts; the print branch
                            // below still runs.
                            errorRecord++;
                            response.SuccessFlag = false;
                            erh_emailResponse.SuccessFlag = false;
                            ernEmailLogger.CommonProcess("Exception in sending Expiration Reminder Notification");
                            ernEmailLogger.CommonProcess("Exception Message:" + e.Message);
                            ernEmailLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                            response.Info.Append("Exception while BatchProcessServiceImpl.ExecuteExpirationReminderNoticeBatchProcess()" + e.Message);
                            response.InsertException(e);
                            logger.fatal("Exception in BatchProcessServiceImpl.ExpirationReminderSendNotification:" + e);
                        }
                        finally
                        {
                            logger.debug("Exiting BatchProcessServiceImpl.ExpirationReminderSendNotification");
                            if (ernEmailLogger != null)
                            {
                                ernEmailLogger.DisplayLogByDiffFileNameSingFolder("ERN_EMAIL");
                            }
                        }
                    }

                    //Serivice for account with no email
                    //To transfer files for printing. 
                    if (accountWoEmailList.Count > 0)
                    {
                        BatchLogger ernTransferPDFLogger = new BatchLogger("BatchExpirationReminderNotice/BatchExpirationReminderNoticeTransferredforPrinting");
                        ernTransferPDFLogger.FilePrefix = "ERN_PRINT";
                        ernTransferPDFLogger.FilePrefixDatetime = currentdate;
                        ernTransferPDFLogger.CommonProcess("Start - PDF Files transferred for Printing.");
                        try
                        {
                            //Inilization of Variables
                            List<ODPermitDto> printingPermitsDto = new List<ODPermitDto>();
                            List<ODPermitDto> printingPermitGroupedDto = new List<ODPermitDto>();
                            List<int> printingAccounts = new List<int>();
                            // Collects only the reminder files generated without error, for the
                            // merge below.
                            List<string> permitFileNameList = new List<string>();
                            //for each account                         
                            for (int i = 0; i < accountWoEmailList.Count; i++)
                            {
                                List<string> printingPermits = new List<string>();
                                if (!printingAccounts.Contains(accountWoEmailList[i].AccountNbr))
                                {
                                    //Each permit
                                    printingPermitsDto = permitsList.Where(a => a.AccountNbr == accountWoEmailList[i].AccountNbr).ToList();
                                    printingAccounts.Add(accountWoEmailList[i].AccountNbr);
                                    {
                                        // select distinct permitcode
                                        for (int j = 0; j < printingPermitsDto.Count; j++)
                                        {
                                            if (!printingPermits.Contains(printingPermitsDto[j].PermitCD))
                                            {
                                                printingPermitGroupedDto = printingPermitsDto.Where(e => e.PermitCD == printingPermitsDto[j].PermitCD).ToList();
                                                printingPermits.Add(printingPermitsDto[j].PermitCD);
                                                if (printingPermitGroupedDto.Count > 0)
                                                {
                                                    string reportFileName = "";
                                                    context.PermitAccountNo = accountWoEmailList[i].AccountNbr;
                                                    context.PermitCd = printingPermitsDto[j].PermitCD;
                                                    try
                                                    {
                                                        context.PermitAccountNo = accountWoEmailList[i].AccountNbr;
                                                        // The false email flag gives the print form, dated
                                                        // with the shared currentdate.
                                                        reportFileName = permitReportNew.generateExpirationReminderNoticeReport(context, printingPermitGroupedDto, currentdate, false, month, year, "E", "");
                                                        //add file name for marge
                                                        permitFileNameList.Add(reportFileName);
                                                        erh_printResponse.Info.AppendLine("ACCOUNT_NBR : " + accountWoEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + printingPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tPath : " + reportFileName);
                                                        erh_printResponse.SuccessRecords++;
                                                        response.SuccessRecords++;
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        erh_printResponse.SuccessFlag = false;
                                                        response.SuccessFlag = false;
                                                        erh_printResponse.Info.AppendLine("ACCOUNT_NBR : " + accountWoEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + printingPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tPath : " + reportFileName);
                                                        response.Info.AppendLine("ACCOUNT_NBR : " + accountWoEmailList[i].AccountNbr.ToString().PadRight(10, ' ') + "\tPERMIT_CD : " + printingPermitsDto[j].PermitCD.PadRight(4, ' ') + "\tPath : " + reportFileName);
                                                        ernTransferPDFLogger.CommonProcess("Exception Message:" + e.Message);
                                                        ernTransferPDFLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                                                        response.InsertException(e);
                                                        erh_printResponse.InsertException(e);
                                                        errorRecord++;
                                                    }
                                                    erh_printResponse.TotalRecords++;
                                                    response.TotalRecords++;

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //marge Reports
                            //Generate File Name
                            string date = DateTime.Now.ToString("dd.MM.yyyy.hh.mm.ss");
                            // The merged print file name takes a fresh DateTime.Now rather than
                            // currentdate, so it can differ from the log timestamps by the length
                            // of the run.
                            string directory = ODOWConstants.ReportFolderPath.Permit.RenewalNoticeBatchProcessSFTP;
                            string FileName = "Reminder_" + date;
                            FileName = AppUtil.getReportFileName(FileName, ODOWConstants.CredentialFileSuffix.PDF, context.getUserId());
                            //Marge the reports
                            AppUtil.margeMultiplePdfFiles(permitFileNameList, directory, FileName, IrpSettings.MargeFileSize);

                            ernTransferPDFLogger.CommonProcess(erh_printResponse.toString());
                            bh.CommonProcess("End - PDF Files transferred for Printing.");
                        }
                        catch (Exception e)
                        {
                            // One merge or grouping failure counts once in errorRecord, however
                            // many groups were already generated.
                            errorRecord++;
                            response.SuccessFlag = false;
                            ernTransferPDFLogger.CommonProcess("Exception while transferring PDF files for Printing");
                            ernTransferPDFLogger.CommonProcess("Exception Message :" + e.Message);
                            ernTransferPDFLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                            response.Info.Append("Exception while BatchProcessServiceImpl.UpdateRenewalBatchProcessStatus()" + e.Message);
                            response.InsertException(e);
                            logger.fatal("Exception in BatchProcessServiceImpl.TransferringPDFfilesforPrinting:" + e);
                        }
                        finally
                        {
                            logger.debug("Exiting BatchProcessServiceImpl.TransferringPDFfilesforPrinting");
                            if (ernTransferPDFLogger != null)
                            {
                                ernTransferPDFLogger.DisplayLogByDiffFileNameSingFolder("ERN_PRINT");
                            }
                        }
                    }
                }
                // Written only when no exception reached the outer catch.
                insertBatchProcessDetail(onlineBatchDto, "Successfully Completed.");
            }
            catch (Exception e)
            {
                // Catches dataset, filter, lookup and report failures before any notice is sent,
                // adding one failure even when Total is 0.
                errorRecord++;
                response.SuccessFlag = false;
                response.InsertException(e);
                logger.fatal("Exception in BatchProcessServiceImpl.ExecuteExpirationReminderNoticeBatchProcess():" + e);
            }
            finally
            {
                // As in the renewal job, Successful Records is TotalRecords minus errorRecord.
                insertBatchProcessDetail(onlineBatchDto, "Total number of records :" + response.TotalRecords);
                insertBatchProcessDetail(onlineBatchDto, "Successful Records :" + (response.TotalRecords - errorRecord));
                insertBatchProcessDetail(onlineBatchDto, "Failure Record :" + (errorRecord));
                insertBatchProcessDetail(onlineBatchDto, "Exiting ExecuteExpirationReminderNoticeBatchProcess()");
                logger.debug("Exiting BatchProcessServiceImpl.ExecuteExpirationReminderNoticeBatchProcess()");
                bh.CommonProcess(response.toString());
                bh.CommonProcess("End - Expiration Reminder Notice notification.");
                if (bh != null)
                {
                    bh.DisplayLogByDiffFileNameSingFolder("ERN_GENERAL");
                }
            }
            // The batch code is ERN; any failure recorded above closes it as E.
            batchProcessEndTask(context, response.SuccessFlag, "ERN", onlineBatchDto.BatchId);
            return response;
        }

        /// <summary>
        /// Returns the IRPBATCH26 message text when at least one batch row matches batchCd and
        /// processStat, and an empty string when none does; the string result carries the answer.
        /// Failures are rethrown as a plain Exception, not BusinessException.
        /// </summary>
        public string getAllProcessingBatchProcessDtos(string batchCd, string processStat)
        {
            logger.debug("entering BatchProcessServiceImpl.getAllProcessingBatchProcessDtos()");
            string allProcessBatchProcesssDtos = string.Empty;
            List<OnlineBatchProcessDto> onlineBatchProcessDtos = new List<OnlineBatchProcessDto>();

            try
            {
                onlineBatchProcessDtos = GenDaoFactory.getOnlineBatchProcesDao().getAllProcessingBatchProcessDtos(batchCd, processStat);
                if (onlineBatchProcessDtos.Count > 0)
                {
                    allProcessBatchProcesssDtos = IrpSettings.ErrorMessages(ErrorMessages.IRPBATCH26);
                }
            }
            catch (Exception e)
            {
                logger.fatal("exiting BatchProcessServiceImpl.getAllProcessingBatchProcessDtos() - Exception @ " + e, e);
                throw new Exception("Exception in  BatchProcessServiceImpl.getAllProcessingBatchProcessDtos() " + e.Message, e);
            }
            logger.debug("Ending in BatchProcessServiceImpl.getAllProcessingBatchProcessDtos()");
            return allProcessBatchProcesssDtos;
        }

        /// <summary>
        /// Emails the creator of each temporary restriction that GetUpcomingRestrictionsExpiration
        /// returns for processDate, then reports the restrictions whose email went out. Emails are
        /// sent only when operationCode is "R"; other codes fetch the list but count nothing. Each
        /// restriction is one record, and it fails when the creator's profile is missing, its email
        /// is blank, or the send returns false or throws. Email and overall responses are kept
        /// apart, and only the overall flag decides the batch status.
        /// </summary>
        public BatchResponse ExecuteUpcomingRestrictionExpirations(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate) {
            logger.debug("Entering BatchProcessServiceImpl.ExecuteUpcomingRestrictionExpirations()");
            BatchResponse response = new BatchResponse();
            BatchResponse emailResponse = new BatchResponse();

            response.SuccessFlag = true;
            response.SuccessRecords = 0;
            emailResponse.SuccessFlag = true;
            emailResponse.SuccessRecords = 0;
            int failRowCount = 0;

            response.AddPara("UserId", context.UserId);
            response.AddPara("operationCode", operationCode);
            // The processDate parameter here logs the current time; the date passed in is logged
            // as UpcomingRestrictionExecuteDate.
            response.AddPara("processDate", StringUtil.DateToString(DateTime.Now));
            response.AddPara("UpcomingRestrictionExecuteDate", StringUtil.DateToString(processDate));
            emailResponse.AddPara("UserId", context.UserId);
            emailResponse.AddPara("operationCode", operationCode);
            emailResponse.AddPara("processDate", StringUtil.DateToString(DateTime.Now));
            emailResponse.AddPara("UpcomingRestrictionExecuteDate", StringUtil.DateToString(processDate));

            BatchLogger bh = new BatchLogger("UpcomingRestrictionExpirations");
            bh.FilePrefix = "URE_GENERAL";
            OnlineBatchProcessDto onlineBatchDto = batchProcessStartTask(context, "URE");
            insertBatchProcessDetail(onlineBatchDto, "Entering ExecuteUpcomingRestrictionExpirations().");
            bh.CommonProcess("Entering ExecuteUpcomingRestrictionExpirations().");
            bh.CommonProcess("Start - Upcoming Restriction Expiration Notification.");

            List<TemporaryRestriconsVo> tempRestrictionVos = new List<TemporaryRestriconsVo>();
            
            try {
                // The routing service is called before the operation check, so a service failure
                // fails the run in any mode through the outer catch.
                tempRestrictionVos = new RoutingServiceClient().GetUpcomingRestrictionsExpiration(processDate).ToList();

                if (operationCode == "R")
            {
                // Set to the restriction admin address for each restriction and passed to the
                // report after the loop.
                string mtaEmailId = "";

                // Holds only the restrictions whose email was sent, and these are what the report
                // lists.
                List<TemporaryRestriconsVo> tempRestrictionVosFilter = new List<TemporaryRestriconsVo>();

                BatchLogger emailLogger = new BatchLogger("UpcomingRestrictionExpirations");
                emailLogger.FilePrefix = "URE_EMAIL";
                emailLogger.CommonProcess("Start - Email Notification.");
                try {
                    foreach (TemporaryRestriconsVo temprow in tempRestrictionVos) {
                        // TotalRecords counts each restriction as it is reached. A restriction
                        // whose send throws is still counted, as a failure.
                        response.TotalRecords++;
                        emailResponse.TotalRecords++;
                        // The profile is looked up by the trimmed creator id. A null CreateUserId
                        // throws here, outside the per-send try, and ends the loop through the
                        // email block's catch.
                        MvUserDto postalUserCat = GenDataLayer.Dao.GenDaoFactory.getMvUserDao().getMvUserDto(temprow.CreateUserId.Trim());

                        mtaEmailId = ODOWSettings.RestrictionAdminMailId;
                        // A missing profile or blank email is a failure for the email response
                        // only: failRowCount rises and emailResponse is flagged, but
                        // response.SuccessFlag is left alone, so such records alone do not close
                        // the batch as E.
                        if (postalUserCat != null) {
                            if (postalUserCat.UserEmail.Trim() != "") {
                                try {
                                    // The four-argument MailSender receives the user's address, an
                                    // empty second argument, the admin address and "O/O"; the Info
                                    // lines report the admin address as the group email.
                                    MailSender mailSender = new MailSender(postalUserCat.UserEmail.Trim(), "", mtaEmailId, "O/O");
                                    EmailVo emailVO = new EmailVo();
                                    emailVO.ExtIntUserName = postalUserCat.UserName;
                                    emailVO.HighwayName = temprow.HighwayName;
                                    emailVO.Reason = temprow.Reason;
                                    emailVO.EffDt = StringUtil.DateToString(temprow.Restriction_Eff_Dt);
                                    emailVO.ExpDt = StringUtil.DateToString(temprow.Restriction_Exp_Dt);
                                    emailVO.OverallHeight = temprow.Height.ToString();
                                    emailVO.OverallLength = temprow.Length.ToString();
                                    emailVO.OverallWeight = temprow.GVW.ToString();
                                    emailVO.OverallWidth = temprow.Width.ToString();
                                    emailVO.Message = temprow.WarningMsg;
                                    emailVO.Comments = temprow.Description;
                                    // The user's address is written back onto the restriction
                                    // item, which the report later receives through the filtered
                                    // list.
                                    temprow.UserEmailId = postalUserCat.UserEmail.Trim();

                                    // The template id is looked up by the file name
                                    // UpcRestrictionExp.xslt for each restriction, then its stored
                                    // file name, and the two are joined as id\name for
                                    // SendEmailFromTemplate.
                                    string templateId = GenDataLayer.Dao.GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("UpcRestrictionExp.xslt");
                                    string templateFileName = GenDataLayer.Dao.GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(templateId);
                                    string templateFile = templateId + "\\" + templateFileName;
                                    string[] file = null;
                                    // This link uses UtilSettings.ApplicationUrl, while the
                                    // hold-queue email uses ExternalApplicationUrl.
                                    string applUrl = UtilSettings.ApplicationUrl + "/Login/ProcessRequest/Login";
                                    emailVO.ApplUrl = applUrl;
                                    emailVO.JALROTORContactNo = ODOWSettings.TelNoHelp;
                                    emailVO.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                                    // Only a true result counts as a success and adds the
                                    // restriction to the filtered list for the report.
                                    if (mailSender.SendEmailFromTemplate(templateFile, emailVO, "O/O", file)) //Send Email
                                    {
                                        emailResponse.Info.AppendLine("Notification sent to User Email Id: " + postalUserCat.UserEmail.Trim() + "\t Group Email Id: " + mtaEmailId);
                                        emailResponse.SuccessRecords++;
                                        response.SuccessRecords++;
                                        tempRestrictionVosFilter.Add(temprow);
                                    }
                                    else {
                                        failRowCount++;
                                        emailResponse.Info.AppendLine("Notification failed for User Email Id: " + postalUserCat.UserEmail.Trim() + "\t Group Email Id: " + mtaEmailId);
                                        emailResponse.SuccessFlag = false;
                                        response.SuccessFlag = false;
                                    }
                                }
                                catch (Exception ex) {
                                    // A throw during one send fails that restriction for both
                                    // responses and moves on to the next.
                                    failRowCount++;
                                    emailResponse.SuccessFlag = false;
                                    response.SuccessFlag = false;
                                    emailResponse.Info.AppendLine("Notification failed for User Email Id: " + postalUserCat.UserEmail.Trim() + "\t Group Email Id: " + mtaEmailId);
                                    emailResponse.InsertException(ex);
                                    response.InsertException(ex);
                                    emailLogger.CommonProcess("Exception Message:" + ex.Message);
                                    emailLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                                    continue;
                                }
                            }
                            else {
                                failRowCount++;
                                emailResponse.SuccessFlag = false;
                                emailResponse.Info.AppendLine("Email Id not found for User Id: " + temprow.CreateUserId.Trim());
                            }
                        }
                        else {
                            failRowCount++;
                            emailResponse.SuccessFlag = false;
                            emailResponse.Info.AppendLine("User Profile not found for User Id: " + temprow.CreateUserId.Trim());
                        }
                    }
                    emailLogger.CommonProcess(emailResponse.toString());
                    emailLogger.CommonProcess("End - Email Notification.");
                }
                catch (Exception e) {
                    // Catches failures outside the per-send try and stops the loop. The report
                    // below still runs with the restrictions sent so far.
                    failRowCount++;
                    response.SuccessFlag = false;
                    emailResponse.SuccessFlag = false;
                    response.InsertException(e);
                    emailResponse.InsertException(e);
                    emailLogger.CommonProcess("Exception in sending notification");
                    emailLogger.CommonProcess("Exception Message:" + e.Message);
                    emailLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                    response.Info.Append("Exception while BatchProcessServiceImpl.ExecuteUpcomingRestrictionExpirations()" + e.Message);
                    emailResponse.Info.Append("Exception while BatchProcessServiceImpl.ExecuteUpcomingRestrictionExpirations()" + e.Message);
                    logger.fatal("Exception in BatchProcessServiceImpl.ExecuteUpcomingRestrictionExpirations:" + e);
                }
                finally {
                    if (emailLogger != null) {
                        emailLogger.DisplayLogByDiffFileNameSingFolder("URE_EMAIL");
                    }
                }
                // Runs even when the email block threw, and lists only the successful sends.
                var permitReportNew = new PermitReport();
                permitReportNew.generateUpcomingRestrictionExpirationReport(context, processDate, tempRestrictionVosFilter, mtaEmailId);
            }
                insertBatchProcessDetail(onlineBatchDto, "Successfully Completed.");
            }
            catch (Exception e)
            {
                // Catches service and report failures and counts one more failure, even when no
                // restriction was reached.
                failRowCount++;
                response.SuccessFlag = false;
                response.InsertException(e);
                logger.fatal("Exception in BatchProcessServiceImpl.ExecuteUpcomingRestrictionExpirations():" + e);
            }
            finally
            {
                insertBatchProcessDetail(onlineBatchDto, "Total number of records :" + response.TotalRecords);
                // This is TotalRecords minus failRowCount.
                insertBatchProcessDetail(onlineBatchDto, "Successful Records :" + (response.TotalRecords - failRowCount));
                // failRowCount counts each failed restriction plus one for each block-level or
                // outer catch. For example, 5 restrictions with one missing profile and one false
                // send give Total 5, Successful 3 and Failure 2.
                insertBatchProcessDetail(onlineBatchDto, "Failure Record :" + (failRowCount));
                insertBatchProcessDetail(onlineBatchDto, "Exiting ExecuteUpcomingRestrictionExpirations()");
                logger.debug("Exiting BatchProcessServiceImpl.ExecuteUpcomingRestrictionExpirations()");
                bh.CommonProcess(response.toString());
                bh.CommonProcess("End - Upcoming Restriction Expiration Notification.");
                if (bh != null)
                {
                    bh.DisplayLogByDiffFileNameSingFolder("URE_GENERAL");
                }
            }
            // The batch code is URE; missing profiles and blank emails alone leave it at C,
            // because they do not clear response.SuccessFlag.
            batchProcessEndTask(context, response.SuccessFlag, "URE", onlineBatchDto.BatchId);
            logger.debug("Exited BatchProcessServiceImpl.ExecuteUpcomingRestrictionExpirations()");
            return response;
        }

        public BatchResponse UpdatePRIncrementalData(SessionContext context, AppErrors appErrors, string operationCode, DateTime ProcessDate)
        {
            return null;
        }
    }
}
