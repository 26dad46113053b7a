/*
 * Runs each permit batch job of BatchProcessServiceImpl once against rows prepared with BatchDb,
 * then checks what the job changed in the database, the e-mails it dropped in the pickup folder,
 * the PDF it merged and its own batch-run record. Each test creates its account rows first, passes
 * the run date explicitly so that only its 1990 rows are due, and runs under its own user id, so
 * LastRun finds that test's run by user and batch code. The collection attribute keeps these tests
 * from running alongside the application-status tests on the same database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service.Impl;
using PermitUICOutbound.RouteService;
using Utility.Standard.Util;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// Each permit batch job once, through BatchProcessServiceImpl as the runner starts it, on rows of
    /// its own (accounts 50501–50507, dates in 1990 so that no other rows qualify).
    /// </summary>
    [Collection("ApplicationStatusDb")]
    public class BatchJobTests
    {
        /// <summary>
        /// The service is called directly with a session context, an error collection and the run
        /// parameters.
        /// </summary>
        private readonly BatchProcessServiceImpl service = new BatchProcessServiceImpl();

        [Fact]
        public void ExpiredPermitsAreExpiredWithTheirHistoryKept()
        {
            // Expires 1990-01-01, a day before the run date passed below.
            BatchDb.Permit(50501, "", "AN20", "A", "COMPLETED", "1989-01-01", "1990-01-01", "C");

            // The run date 1990-01-02 is passed in rather than taken from the clock.
            BatchResponse response = service.UpdatePermitExpiredStatus(BatchDb.Context("T5EXP"), new AppErrors(), "U", new DateTime(1990, 1, 2));

            // The response's text is the failure message.
            Assert.True(response.SuccessFlag, response.toString());
            Assert.Equal("E", BatchDb.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 50501"));
            // The history table keeps the status the permit had before the job.
            Assert.Equal("A", BatchDb.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW_HIST WHERE ACCOUNT_NBR = 50501"));
            Tuple<string, List<string>> run = BatchDb.LastRun("T5EXP", "EXP");
            // The run record ends in status C.
            Assert.Equal("C", run.Item1);
            Assert.Contains("Exiting UpdatePermitExpiredStatus()", run.Item2);
        }

        [Fact]
        public void OpenApplicationsPastTheirStartAreStaleDated()
        {
            // Submitted, with a start of 1990-01-01 before the run date 1990-01-02.
            BatchDb.Permit(50502, "", "SN20", "A", "SUBMITTED", "1990-01-01", "1990-02-01", "O");

            BatchResponse response = service.UpdateStaleDatedPermitApplicationStatus(BatchDb.Context("T5SDP"), new AppErrors(), "U", new DateTime(1990, 1, 2));

            Assert.True(response.SuccessFlag, response.toString());
            Assert.Equal("SD", BatchDb.Scalar("SELECT PERMIT_APP_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 50502"));
            Assert.Equal("SUBMITTED", BatchDb.Scalar("SELECT PERMIT_APP_STATUS FROM coo.MCS_PERMIT_ODOW_HIST WHERE ACCOUNT_NBR = 50502"));
            Assert.Equal("C", BatchDb.LastRun("T5SDP", "SDP").Item1);
        }

        [Fact]
        public void RestrictionNotificationsAreStoredAndMailedToTheAccount()
        {
            BatchDb.Permit(50503, "rst50503@carrier.example", "SN20", "A", "COMPLETED", "2026-01-01", "2026-02-01", "C");
            // The notification is built in the test and handed to the job, with one plain location
            // (Warning 0) and one warning (Warning 1).
            RestrictionNotificationVo notification = new RestrictionNotificationVo
            {
                AccountNbr = 50503, ApplicationNbr = 50503, PermitCode = "SN20", PermitName = "Single Trip", PermitYear = 1990, PermitMm = 1,
                SupplimentSeqNbr = 1, SuppNbr = 1, PermitNumber = "P50503", AllowableHeight = "4.15", AllowableLength = "23",
                AllowableWidthTwoLane = "3.7", AllowableWidthMultiLane = "4.3", GroupWeight = "63500",
                RestrictionLocations = new List<RestrictionLocationVo>
                {
                    new RestrictionLocationVo { Location = "Hwy 11 bridge 50503", Warning = 0, CompleteCloser = "0" },
                    new RestrictionLocationVo { Location = "Hwy 17 curve 50503", Warning = 1, CompleteCloser = "0" }
                }
            };
            // A job id taken from the DAO before the run lets the stored row be found by JOB_ID
            // afterwards.
            int jobId = odowDaoFactory.getMcsPermitRestrictionNotificationDao().getRestrictionNotificationJobId();
            // Mail accepts files written up to one second before this instant, so only mail from
            // this run counts.
            DateTime start = DateTime.Now;

            BatchResponse response = service.SendRestrictionNotifications(BatchDb.Context("T5RST"), new AppErrors(), "U", DateTime.Now,
                new DateTime(2026, 1, 1), new List<RestrictionNotificationVo> { notification }, jobId);

            Assert.True(response.SuccessFlag, response.toString());
            // The plain location lands in RESTRICTIONS.
            Assert.Contains("Hwy 11 bridge", (string)BatchDb.Scalar("SELECT RESTRICTIONS FROM coo.MCS_PERMIT_RESTRICTION_NOTIFICATION WHERE JOB_ID = " + jobId));
            // Only the location flagged as a warning is checked in the WARNINGS column.
            Assert.Contains("Hwy 17 curve", (string)BatchDb.Scalar("SELECT WARNINGS FROM coo.MCS_PERMIT_RESTRICTION_NOTIFICATION WHERE JOB_ID = " + jobId));
            string mail = BatchDb.Mail("rst50503@carrier.example", start);
            Assert.NotNull(mail);
            Assert.Contains("Hwy 17 curve 50503 (warning)", mail);
            Assert.Equal("C", BatchDb.LastRun("T5RST", "RST").Item1);
        }

        [Fact]
        public void EndedHoldsAreReleasedLoggedAndMailedToTheContact()
        {
            BatchDb.Permit(50504, "", "SN20", "A", "HELD", "2026-01-01", "2026-02-01", "O");
            // Deleting first lets the test run again on the same database.
            BatchDb.Exec("DELETE FROM coo.MCS_PERMIT_CONTACTS WHERE CONTACT_UID = 50504");
            BatchDb.Exec("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, EMAIL_ID) VALUES (50504, 'hold50504@carrier.example')");
            // A hold on the work-queue item ending 1990-01-01 with status H, before the run date
            // 1990-01-02.
            BatchDb.Exec("INSERT INTO coo.MCS_PERMIT_WORK_QUEUE (QUEUE_ID, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, CONTACT_UID,"
                + " HOLD_FOR, HOLD_UNTIL_DT, STATUS) VALUES (50504, 50504, 'SN20', 1990, 1, 1, 1, 50504, 'A', DATE '1990-01-01', 'H')");
            DateTime start = DateTime.Now;

            BatchResponse response = service.ExecuteQueueHoldBatchJob(BatchDb.Context("T5HQB"), new AppErrors(), "U", new DateTime(1990, 1, 2), DateTime.Now);

            Assert.True(response.SuccessFlag, response.toString());
            Assert.Equal("A", BatchDb.Scalar("SELECT STATUS FROM coo.MCS_PERMIT_WORK_QUEUE WHERE QUEUE_ID = 50504"));
            Assert.Equal("A", BatchDb.Scalar("SELECT PERMIT_APP_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 50504"));
            // COUNT(*) is a bigint, which Npgsql returns as a long, hence 3L; the count covers the
            // latest transaction that logged a row image of this account.
            Assert.Equal(3L, BatchDb.Scalar("SELECT COUNT(*) FROM dbo.MCS_TRANS_LOG WHERE SRVC_TRANS_ID = (SELECT MAX(SRVC_TRANS_ID) FROM dbo.MCS_TRANS_LOG"
                + " WHERE ROW_IMAGE_TEXT LIKE 'ACCOUNT_NBR=50504|%')"));
            string mail = BatchDb.Mail("hold50504@carrier.example", start);
            Assert.NotNull(mail);
            // NPT is the supplement type that BatchDb.Permit writes.
            Assert.Contains("NPT - New Permit", mail);
            Assert.Contains("Exiting ExecuteQueueHoldBatchJob()", BatchDb.LastRun("T5HQB", "HQB").Item2);
        }

        [Fact]
        public void RenewalNoticesAreMailedWithTheNoticeAttached()
        {
            // Expires 1990-02-15, matching the month 2 and year 1990 passed to the run.
            BatchDb.Permit(50505, "renew50505@carrier.example", "AN20", "A", "COMPLETED", "1989-02-16", "1990-02-15", "C");
            DateTime start = DateTime.Now;

            BatchResponse response = service.UpdateRenewalBatchProcessStatus(BatchDb.Context("T5RWC"), new AppErrors(), "R", 2, 1990, "http://127.0.0.1:5080", 50505);

            Assert.True(response.SuccessFlag, response.toString());
            Assert.Equal(1, response.SuccessRecords);
            string mail = BatchDb.Mail("renew50505@carrier.example", start);
            Assert.NotNull(mail);
            Assert.Contains("P50505", mail);
            // The attachment's name carries the account and the permit code.
            Assert.Contains("RenewalNotice_50505_AN20", mail);
            Assert.Equal("C", BatchDb.LastRun("T5RWC", "RWC").Item1);
        }

        [Fact]
        public void RenewalNoticesOfAccountsWithoutEmailAreMergedForPrinting()
        {
            // No e-mail address, so the notice is expected in the merged print file instead of a
            // mail.
            BatchDb.Permit(50508, "", "AN21", "A", "COMPLETED", "1989-04-16", "1990-04-15", "C");
            string printFolder = ConfigurationManager.AppSettings["RenewalNoticePrintFolder"];
            DateTime start = DateTime.Now;

            BatchResponse response = service.UpdateRenewalBatchProcessStatus(BatchDb.Context("T5RWP"), new AppErrors(), "R", 4, 1990, "http://127.0.0.1:5080", 50508);

            Assert.True(response.SuccessFlag, response.toString());
            // Single fails unless exactly one merged file for this user id was written since the
            // start.
            string merged = Directory.GetFiles(printFolder, "Renewal_*_T5RWP.pdf").Single(file => File.GetLastWriteTime(file) >= start.AddSeconds(-1));
            // The PDF is opened for import only to count its pages: one notice.
            Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(merged, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
        }

        [Fact]
        public void RenewalNoticesWithoutPermitsSayThatNoneMatch()
        {
            // With the account's rows removed, the run for account 50509 has nothing to select.
            BatchDb.Reset(50509);

            BatchResponse response = service.UpdateRenewalBatchProcessStatus(BatchDb.Context("T5RWN"), new AppErrors(), "R", 4, 1990, "http://127.0.0.1:5080", 50509);

            Assert.True(response.SuccessFlag, response.toString());
            Assert.Equal(0, response.TotalRecords);
            Assert.Contains("No records match the search.", response.Info.ToString());
        }

        [Fact]
        public void ExpirationRemindersAreMailedWithTheReminderAttached()
        {
            // Expires 1990-03-15, matching month 3 and year 1990 of the call.
            BatchDb.Permit(50506, "ern50506@carrier.example", "AN20", "A", "COMPLETED", "1989-03-16", "1990-03-15", "C");
            DateTime start = DateTime.Now;

            BatchResponse response = service.ExecuteExpirationReminderNoticeBatchProcess(BatchDb.Context("T5ERN"), new AppErrors(), "R", 3, 1990,
                "http://127.0.0.1:5080", 50506);

            Assert.True(response.SuccessFlag, response.toString());
            string mail = BatchDb.Mail("ern50506@carrier.example", start);
            Assert.NotNull(mail);
            Assert.Contains("ExpirationReminderNotice_50506_AN20", mail);
            Assert.Equal("C", BatchDb.LastRun("T5ERN", "ERN").Item1);
        }

        [Fact]
        public void CreatorsOfRestrictionsExpiringSoonAreMailed()
        {
            // The restriction's CreateUserId names this user, whose e-mail receives the reminder.
            BatchDb.Exec("DELETE FROM dbo.MV_USER WHERE USER_ID = 'T5URE1'");
            BatchDb.Exec("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_ROLE, OFFICE_ID, LOC_ID, USER_EMAIL)"
                + " VALUES ('T5URE1', 'Rita Restriction', 'I', 'CLERK', '01', '01', 'ure50507@ministry.example')");
            // The test serializes one temporary restriction to this XML file before the run.
            Directory.CreateDirectory("/tmp/permit-tests-5");
            using (Stream stream = File.Create("/tmp/permit-tests-5/restrictions.xml"))
            {
                new XmlSerializer(typeof(TemporaryRestriconsVo[])).Serialize(stream, new[]
                {
                    new TemporaryRestriconsVo { CreateUserId = "T5URE1", HighwayName = "Hwy 50507", Reason = "Bridge repair",
                        Restriction_Eff_Dt = new DateTime(1990, 5, 1), Restriction_Exp_Dt = new DateTime(1990, 6, 4), Height = 4.1m }
                });
            }
            DateTime start = DateTime.Now;

            // The run date 1990-06-01 falls three days before the restriction's end, 1990-06-04.
            BatchResponse response = service.ExecuteUpcomingRestrictionExpirations(BatchDb.Context("T5URE"), new AppErrors(), "R", new DateTime(1990, 6, 1));

            Assert.True(response.SuccessFlag, response.toString());
            Assert.Equal(1, response.SuccessRecords);
            string mail = BatchDb.Mail("ure50507@ministry.example", start);
            Assert.NotNull(mail);
            Assert.Contains("Hwy 50507", mail);
            Assert.Equal("C", BatchDb.LastRun("T5URE", "URE").Item1);
        }
    }
}
