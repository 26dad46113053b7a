/*
 * Runs batch jobs for a partial service class: a Permit CVIEW baseline run, an email blast to
 * fleet addresses, and wrappers that unpack a single object argument before calling the real job.
 * Each job follows the same pattern. batchProcessStartTask opens a batch record,
 * insertBatchProcessDetail adds progress and error lines against it, and batchProcessEndTask
 * closes it with the final success flag. The baseline run first archives earlier output and then
 * hands generation to _permitBaselineCommandService. After that it may copy the generated XML,
 * writes a per-run log plus an appended daily log, and passes the logger to Mailsender. A
 * keep-alive task runs beside the baseline and is cancelled through a shared token when the run
 * ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading;
using EntServiceLayer.Standard.Service.ICommand;
using System.Linq;
using Utility.Standard.Dto.IRP;
using System.Threading.Tasks;
using System.Runtime;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// Returns a BatchResponse whose SuccessFlag is true only when the delegated generation and
        /// the log writing both finish without the result turning to Error. The batch record is
        /// closed and Mailsender is called whatever the outcome, unless the operation code lookup
        /// fails before the try blocks.
        /// </summary>
        public BatchResponse executePermitCviewBaseline(SessionContext context, string cviewoperationCode, bool isOffline)
        {
            BatchResponse batchResponse = new BatchResponse();
            // Used only to carry FinalPath, the per-run log file path, to Mailsender.
            BatchLogger cr = new BatchLogger();
            // cview collects the detailed run log written to its own timestamped file, while
            // completed collects the short summary appended to the shared daily log file.
            StringBuilder cview = new StringBuilder();
            StringBuilder completed = new StringBuilder();
            // Starts as NoError; it is overwritten by the delegated generation result and forced
            // to Error by the inner catch.
            int cviewresult = Constants.ReturnCode.NoError;

            #region log
            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;

            // The keep-alive task gets the same token that the outer finally cancels, so it stops
            // whether the run succeeds or throws.
            Task t3 = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE, cancellationToken, cancellationTokenSource), cancellationToken);

            // The dictionary indexer throws KeyNotFoundException for an unknown operation code;
            // this line sits outside the try blocks, so that exception goes straight to the
            // caller.
            cview.AppendLine("Starting process for Permit CVIEW Baseline transaction " + Constants.PermitwOperationCodeDic[cviewoperationCode]);
            completed.AppendLine("Starting procees for Permit CVIEW Baseline on Date " + DateTime.Now.ToString());

            // Produces "<code> -<description>", with a space only before the dash, as the batch
            // title.
            String cviewtitle = cviewoperationCode + " -" + Constants.PermitwOperationCodeDic[cviewoperationCode];
            OnlineBatchProcessDto cviewtrans = batchProcessStartTask(context, Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE, cviewtitle, "");

            insertBatchProcessDetail(cviewtrans, "Starting process for Permit CVIEW Baseline transaction " + Constants.PermitwOperationCodeDic[cviewoperationCode]);
            insertBatchProcessDetail(cviewtrans, "Starting procees for Permit CVIEW Baseline on Date " + DateTime.Now.ToString());
            #endregion

            try
            {
                try
                {
                    // Moving earlier output into the archive comes first so that generation writes
                    // into emptied folders; any archive failure is rethrown and lands in the inner
                    // catch as an Error result.
                    createArchiveForPermitCview("PermitCviewBaseline");

                    // The two builders are passed in so the delegate adds its own lines to both
                    // logs, and its return code decides the success branch in the finally below.
                    cviewresult = _permitBaselineCommandService.executePermitCVIEWBaseLine(cviewoperationCode, cview, completed, cviewtrans, context, Constants.CMV_FLEET_TYPES.IRP);

                    // The copy step runs only when the setting equals "Y", ignoring case.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsCopySAFERPermitCVIEWDailyBaseLineXmlFile, "Y"))
                    {
                        cview.AppendLine("Process start to copy generated XML files into Permit CVIEW Baseline specific folder");

                        string sourceXmlFilesDir = _iUtilSettings.OutPutPath + "PermitCviewBaseline/ENT/" +
                            Constants.UtilSettings.XmlFileFolderName + "/";

                        string destXmlFilesDir = Constants.UtilSettings.SAFERPermitCVIEWBaselineXmlFileFolderName;

                        var sourceXmlFilesDirInfo = new DirectoryInfo(sourceXmlFilesDir);

                        if (sourceXmlFilesDirInfo.Exists)
                        {
                            var destXmlFilesDirInfo = new DirectoryInfo(destXmlFilesDir);

                            if (!destXmlFilesDirInfo.Exists)
                            {
                                destXmlFilesDirInfo.Create();
                            }

                            // Each relative path is found by cutting the source prefix off the
                            // full path, which relies on sourceXmlFilesDir ending in "/". For
                            // example "…/Xml/a/b.xml" becomes "a/b.xml" under the destination, and
                            // existing files are overwritten.
                            foreach (string dirPath in Directory.GetFiles(sourceXmlFilesDir, "*.*", SearchOption.AllDirectories))
                            {
                                string destFilePath = Path.Combine(destXmlFilesDir, dirPath.Substring(sourceXmlFilesDir.Length));
                                // Creates nested subfolders of the relative path; it does nothing
                                // if they already exist.
                                Directory.CreateDirectory(Path.GetDirectoryName(destFilePath));
                                File.Copy(dirPath, destFilePath, true);
                            }
                        }

                        cview.AppendLine("Process completed to copy generated XML files into Permit CVIEW Baseline specific folder");
                    }
                }
                catch (Exception ex)
                {
                    cviewresult = Constants.ReturnCode.Error;
                    // Keeps at most 190 characters of the message after the "Error :" prefix; a
                    // 250-character message is cut to its first 190.
                    if (ex.Message.Length > 190)
                    {
                        insertBatchProcessDetail(cviewtrans, "Error :" + ex.Message.Substring(0, 190));
                    }
                    else
                    {
                        insertBatchProcessDetail(cviewtrans, "Error :" + ex.Message);
                    }
                }
                finally
                {
                    // Runs after success or after the inner catch, so a log file is always
                    // attempted; if writing here throws, the outer catch records it and
                    // SuccessFlag stays false.
                    if (cviewresult == Constants.ReturnCode.NoError)
                    {
                        cview.AppendLine("");
                        cview.AppendLine("Process completed successfully.");

                        completed.AppendLine("");
                        completed.AppendLine("Process completed on Date " + DateTime.Now.ToString());
                        completed.AppendLine("");

                        insertBatchProcessDetail(cviewtrans, "Process completed successfully.");
                        insertBatchProcessDetail(cviewtrans, "Process completed on Date " + DateTime.Now.ToString());
                    }
                    else
                    {
                        // Append rather than AppendLine, so these logs end without a trailing
                        // newline.
                        cview.Append("Error in file generation for one or more transactions.");
                        completed.Append("Error in file generation for one or more transactions.");
                        insertBatchProcessDetail(cviewtrans, "Error in file generation for one or more transactions.");
                    }
                    String RenewalbatchType = "ENT";
                    // The per-run log folder is PermitCviewBaseline/ENT/<LogFilesFolderName>/
                    // under the output path and is created on first use.
                    string RenewalxmlFileDir = _iUtilSettings.OutPutPath + "PermitCviewBaseline/" + RenewalbatchType + "/" + Constants.UtilSettings.LogFilesFolderName + "/";
                    if (!Directory.Exists(RenewalxmlFileDir))
                        Directory.CreateDirectory(RenewalxmlFileDir);
                    // The timestamp goes down to milliseconds, so each run normally gets its own
                    // log file name.
                    cr.FinalPath = RenewalxmlFileDir + Constants.UtilSettings.logFileName + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff") + Constants.FileFormats.TXT;

                    // Creates or overwrites the per-run file, while the writer below opens the
                    // daily log in append mode so summaries pile up across runs.
                    StreamWriter ocvlog = new StreamWriter(cr.FinalPath);
                    ocvlog.Write(cview.ToString());
                    ocvlog.Close();
                    String gpath = _iUtilSettings.OutPutPath + "PermitCviewBaseline/" + Constants.UtilSettings.LogXmlFileName;
                    StreamWriter swDaily = new StreamWriter(gpath, true);
                    swDaily.Write(completed.ToString());
                    swDaily.Close();
                }

                //Set App SuccessFlag
                batchResponse.SuccessFlag = (cviewresult == Constants.ReturnCode.NoError);
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(cviewtrans, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(cviewtrans, "Error :" + ex.Message);
                }
            }
            finally
            {
                // Stops the keep-alive task however the try block exits.
                cancellationTokenSource.Cancel();
            }

            // Called after the outer try, so the batch record is closed with the final flag even
            // after an error.
            batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE, cviewtrans.BatchId);

            string emailSubject = "Permit CVIEW Baseline";
            Mailsender(emailSubject, cr, batchResponse, context);

            return batchResponse;
        }

        /// <summary>
        /// Moves the current output of a process folder into Archive/&lt;timestamp&gt;. It handles
        /// every top-level subfolder except those whose full path contains "Archive", moving their
        /// child folders except those whose path contains "LogFiles", and then moves the top-level
        /// files. Nothing is moved, files included, when there are no qualifying subfolders. Any
        /// failure is logged as fatal and rethrown as a new Exception that carries the full
        /// original text.
        /// </summary>
        private static void createArchiveForPermitCview(string cviewProcessType)
        {
            try
            {
                var directoryInfo = new DirectoryInfo(Constants.UtilSettings.OutPutPath + cviewProcessType);
                if (directoryInfo.Exists)
                {
                    // The filter tests the whole path, so a subfolder is skipped if "Archive"
                    // appears anywhere in its full name, parent folders included.
                    var subDirList = directoryInfo.GetDirectories().ToList().Where(a => !a.FullName.Contains("Archive")).ToList();
                    if (subDirList.Count() > 0)
                    {
                        var archiveFolder =
                            new DirectoryInfo(directoryInfo.FullName + "/Archive/" +
                                              DateTime.Now.ToString("MM.dd.yyyy.HH.mm.sss"));
                        if (!archiveFolder.Exists)
                        {
                            archiveFolder.Create();
                        }

                        foreach (var dir in subDirList)
                        {
                            var folder = new DirectoryInfo(archiveFolder.FullName + "/" + dir.Name);
                            if (!folder.Exists)
                            {
                                folder.Create();
                            }

                            // LogFiles folders are left in place, so per-run logs stay in the live
                            // folder across runs.
                            var folders = dir.GetDirectories().ToList().Where(a => !a.FullName.Contains("LogFiles")).ToList();
                            foreach (var di in folders)
                            {
                                // DirectoryInfo.ToString gives back the path it was built from, so
                                // this targets the matching folder under the archive.
                                di.MoveTo(folder?.ToString() + "/" + di.Name);
                            }
                        }
                        // Only files directly inside the process folder are moved here; files
                        // deeper down travel with their moved parent folders.
                        var fileInfos = directoryInfo.GetFiles().ToList();
                        foreach (var fileInfo in fileInfos)
                        {
                            fileInfo.MoveTo(archiveFolder.FullName + "/" + fileInfo.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OnlineBatchProcessServiceImpl.createArchiveForPermitCview(). Exception: " + ex?.ToString());
                throw new Exception("Exception in OnlineBatchProcessServiceImpl.createArchiveForPermitCview(). Exception: " + ex?.ToString());
            }

        }

        /// <summary>
        /// Expects obj to be an object[] whose first element is an ArrayList in a fixed order:
        /// context, subject, body, isEnt, isIrp, isIfta. Any other shape makes a cast or index
        /// throw. The BatchResponse is discarded.
        /// </summary>
        public void executeEmailBlastAsync(object obj)
        {
            ArrayList arrList = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)arrList[0];
            string emailSubject = (string)arrList[1];
            string emailBody = (string)arrList[2];

            bool isEnt = (bool)arrList[3];
            bool isIrp = (bool)arrList[4];
            bool isIfta = (bool)arrList[5];

            var backgroundBatch = executeEmailBlast(context, emailSubject, emailBody, isEnt, isIrp, isIfta);
        }


        public BatchResponse executeEmailBlast(SessionContext context, string emailSubject, string emailBody, bool isEnt, bool isIrp, bool isIfta)
        {
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.SuccessRecords = 0;
            string userId = context.getUserId();

            // Records the three filter flags on the batch, for example true, false, true gives
            // "isEnt:Y#isIrp:N#isIfta:Y".
            string comment = (isEnt ? "isEnt:Y" : "isEnt:N") + "#" + (isIrp ? "isIrp:Y" : "isIrp:N") + "#" + (isIfta ? "isIfta:Y" : "isIfta:N");

            BatchLogger logger = new BatchLogger("EmailBlast");

            logger.CommonProcess("Entering executeEmailBlast().");

            OnlineBatchProcessDto batch = batchProcessStartTask(context, "EMB", "", comment);

            insertBatchProcessDetail(batch, "Entering executeEmailBlast()");
            insertBatchProcessDetail(batch, "emailSubject: " + emailSubject);

            try
            {
                logger.CommonProcess("Start - executeEmailBlast.");

                List<FleetDto> fleetDtos = _entClientDao.getEmailBlastFleetDtos(isEnt, isIrp, isIfta);
                // Fleets with a blank EMailID are dropped before counting, so TotalRecords and the
                // failure count cover only fleets that have an address.
                List<FleetDto> fleetDtosWithEmailID = fleetDtos.Where(a => !StringUtil.isBlank(a.EMailID)).ToList<FleetDto>();

                List<FleetDto> sentSuccess = new List<FleetDto>();
                List<FleetDto> sentFailed = new List<FleetDto>();

                batchResponse.TotalRecords = fleetDtosWithEmailID.Count;

                // Throttling works like this: the counter is raised before each send, and when it
                // reaches the configured count it resets and the thread sleeps for the configured
                // minutes before that send. With a count of 50 and 2 minutes, sends 1–49 go at
                // once and the 50th waits 120000 ms. A count of zero or less makes every send
                // wait.
                int emailBlastSleepMinute = StringUtil.ConvertToInt(Constants.UtilSettings.EmailBlastSleepMinute);
                int emailBlastCountForSleep = StringUtil.ConvertToInt(Constants.UtilSettings.EmailBlastCountForSleep);
                int emailBlastCounter = 0;

                foreach (FleetDto dto in fleetDtosWithEmailID)
                {
                    try
                    {
                        // A fresh sender per fleet, so one bad address or send only affects its
                        // own entry.
                        MailSender mailSender = new MailSender(dto.EMailID.ToString(), string.Empty, string.Empty);
                        mailSender.setSubject(emailSubject);
                        mailSender.setBody(emailBody);

                        emailBlastCounter = emailBlastCounter + 1;
                        if (emailBlastCounter >= emailBlastCountForSleep)
                        {
                            emailBlastCounter = 0;
                            // The pause blocks the calling thread.
                            System.Threading.Thread.Sleep(emailBlastSleepMinute * 60000);
                        }

                        // A false return counts as a failure without any exception detail, whereas
                        // a thrown exception is also recorded on the response and in the batch
                        // details.
                        bool isSuccess = mailSender.send();

                        if (isSuccess)
                        {
                            batchResponse.SuccessRecords++;
                            sentSuccess.Add(dto);
                        }
                        else
                            sentFailed.Add(dto);
                    }
                    catch (Exception ex)
                    {
                        sentFailed.Add(dto);
                        batchResponse.InsertException(ex);

                        if (ex.Message.Length > 190)
                            insertBatchProcessDetail(batch, "Error :" + ex.Message.Substring(0, 190));
                        else
                            insertBatchProcessDetail(batch, "Error :" + ex.Message);
                    }
                }

                // One successful send is enough to mark the blast successful, even if other fleets
                // failed.
                if (batchResponse.SuccessRecords > 0)
                    batchResponse.SuccessFlag = true;

                if (sentSuccess.Count > 0)
                {
                    batchResponse.Info.AppendLine("Email Blast are successfully sent for following customers:");
                    batchResponse.Info.AppendLine(StringUtil.center("Customer No.", 10) + StringUtil.leftPad(String.Empty, 3) + StringUtil.left("Email ID", 50));
                    batchResponse.Info.AppendLine(StringUtil.center("-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------", 200));
                    foreach (FleetDto dto in sentSuccess)
                    {
                        int fleetNumber = dto.AccountNbr;
                        // The account number is zero-padded to nine digits, for example 1234
                        // becomes "000001234", then padded to the column widths together with the
                        // email address.
                        string customerInfo = StringUtil.leftPad(fleetNumber.ToString("000000000"), 10)
                        + StringUtil.leftPad(String.Empty, 4) + StringUtil.rightPad(dto.EMailID, 55) + StringUtil.leftPad(String.Empty, 5);

                        batchResponse.Info.AppendLine(customerInfo);
                    }
                }

                if (sentFailed.Count > 0)
                {
                    batchResponse.Info.AppendLine("Email Blast sending failed for following customers:");
                    batchResponse.Info.AppendLine(StringUtil.center("Customer No.", 10) + StringUtil.leftPad(String.Empty, 3) + StringUtil.left("Email ID", 50) + StringUtil.leftPad(String.Empty, 30));
                    batchResponse.Info.AppendLine(StringUtil.center("-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------", 200));
                    foreach (FleetDto dto in sentFailed)
                    {
                        int fleetNumber = dto.AccountNbr;
                        string customerInfo = StringUtil.leftPad(fleetNumber.ToString("000000000"), 10)
                        + StringUtil.leftPad(String.Empty, 4) + StringUtil.rightPad(dto.EMailID, 55) + StringUtil.leftPad(String.Empty, 5);

                        batchResponse.Info.AppendLine(customerInfo);
                    }
                }

                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("End - executeEmailBlast.");

                // "Failed." is recorded whenever any exception was stored on the response, even if
                // some sends succeeded.
                if (StringUtil.isBlank(batchResponse.ExceptionMessageNStack))
                    insertBatchProcessDetail(batch, "Successfully Completed.");
                else
                    insertBatchProcessDetail(batch, "Failed.");
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-fleet loop, such as the fleet query or report
                // building; per-fleet errors never reach here.
                string errorMsg = ex.Message;
                if (errorMsg.Length > 190)
                    insertBatchProcessDetail(batch, "Error :" + errorMsg.Substring(0, 190));
                else
                    insertBatchProcessDetail(batch, "Error :" + errorMsg);

                batchResponse.SuccessFlag = false;
                logger.CommonProcess("Exception in executeEmailBlast()");
                logger.CommonProcess("Exception Message:" + ex.Message);
                logger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
            }
            finally
            {
                insertBatchProcessDetail(batch, "Total number of records :" + batchResponse.TotalRecords);
                insertBatchProcessDetail(batch, "Succesful Records :" + batchResponse.SuccessRecords);
                // Failures are derived as total minus successes, so they include both false
                // returns and caught exceptions.
                insertBatchProcessDetail(batch, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));
                insertBatchProcessDetail(batch, "Exiting executeEmailBlast()");

                logger.CommonProcess("Exiting executeEmailBlast().");
                if (logger != null) logger.DisplayLog();

                // Closing the batch inside finally makes sure the record is ended even after the
                // outer catch.
                batchProcessEndTask(context, batchResponse.SuccessFlag, "EMB", batch.BatchId);
            }

            return batchResponse;
        }

        /// <summary>
        /// Uses the same object[]-holding-ArrayList layout as the email wrapper, but reads only the
        /// SessionContext at index 0; the response is discarded.
        /// </summary>
        public void executeResubmitPaidTransactionBatchProcessAsync(object obj)
        {
            ArrayList arrList = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)arrList[0];
            BatchResponse batchResponse = resubmitPaidTransactionBatchProcess(context);
        }
    }
}
