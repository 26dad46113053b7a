/*
 * Runs three online batch jobs end to end. Each test inserts its own rows with random keys through
 * TestDatabase, then starts the batch runner project as a separate dotnet process through RunJob.
 * It then checks the exit code, the process's combined output, and the files or rows the job left
 * behind. The class fixture shares one WebApplicationFactory across the tests; here it only
 * supplies the database access and the configuration that names the folders to inspect. Random
 * keys and run ids let each test pick out its own results from files and rows that earlier runs
 * may have left.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>The online batch jobs, each run once by the batch runner (004_EntServiceLayerStandard/runner) on rows the test inserts.</summary>
    public class BatchJobTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly TestDatabase db;
        private readonly IConfiguration settings;

        /// <summary>
        /// The factory is shared by every test in this class; configuration comes from its service
        /// container, so the folders checked are the ones the app's settings name.
        /// </summary>
        public BatchJobTests(WebApplicationFactory<Program> factory)
        {
            db = new TestDatabase(factory);
            settings = factory.Services.GetRequiredService<IConfiguration>();
        }

        [Fact]
        public void ThePermitCviewBaselineWritesTheActivePermitsToTheSaferFolder()
        {
            // A random number with a PB prefix lets this run's entry be found in a baseline file
            // that may also list permits from earlier runs.
            string permitNbr = "PB" + new Random().Next(10000000, 99999999);
            // The permit has status 'A' and dates around the period the job is expected to treat
            // as active; the random sequence number keeps the insert clear of rows from earlier
            // runs.
            db.Scalar("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS, PERMIT_EFF_DT, PERMIT_EXP_DT) " +
                "VALUES (4711, 'AN20', 2026, 12, @seq, 0, @nbr, 'A', DATE '2026-12-01', DATE '2027-11-30')", "seq", new Random().Next(1, 999999999), "nbr", permitNbr);

            (int exitCode, string output) = RunJob("PermitCviewBaseline");

            // The runner's output is the assertion message, so a failing job shows its own log.
            Assert.True(exitCode == 0, output);
            // The newest PB_*.xml by write time is taken as this run's baseline; if the folder has
            // no such file, Last() throws and the test fails.
            string baseline = new DirectoryInfo(settings["UtilSettings:SAFERPermitCVIEWBaselineXmlFileFolderName"]).GetFiles("PB_*.xml").OrderBy(f => f.LastWriteTime).Last().FullName;
            Assert.Contains("<PermitNumber>" + permitNbr + "</PermitNumber>", File.ReadAllText(baseline));
            // Only the newest ONLINE_BATCH_PROCESS row for code PCB is read, which is the row this
            // run's job is expected to have written.
            Assert.Equal("S", db.Scalar("SELECT STATUS_IND FROM dbo.ONLINE_BATCH_PROCESS WHERE BATCH_PROCESS_CODE = 'PCB' ORDER BY BATCH_ID DESC LIMIT 1"));
        }

        [Fact]
        public void TheEmailBlastMailsEachSelectedFleetWithAnAddress()
        {
            // The run id goes into the subject, so mails from earlier runs in the shared pickup
            // directory are ignored.
            string run = Guid.NewGuid().ToString("N");
            string[] addresses = { "a" + run + "@fleet.test", "b" + run + "@fleet.test" };
            int account = new Random().Next(100000, 999999999);
            // The account has three fleets; the third has an empty e-mail id, and the test expects
            // it to get no mail.
            db.Scalar("INSERT INTO dbo.MCS_FLEET (ACCOUNT_NBR, FLEET_NBR, FLT_EXP_YEAR, FLT_EXP_MONTH, CMV_FLEET_TYPE, E_MAIL_ID) VALUES (@account, 1, 2027, 3, 'IRP', @a), " +
                "(@account, 2, 2027, 3, 'IRP', @b), (@account, 3, 2027, 3, 'IRP', '')", "account", account, "a", addresses[0], "b", addresses[1]);

            (int exitCode, string output) = RunJob("EmailBlast", "Renewal " + run, "Your fleets are due for renewal.", "IRP");

            Assert.True(exitCode == 0, output);
            string[] mails = Directory.GetFiles(settings["UtilSettings:EmailPickupDirectory"]).Select(File.ReadAllText).Where(m => m.Contains("Renewal " + run)).ToArray();
            // Each address must appear in exactly one of this run's mails, which rules out
            // duplicates.
            Assert.All(addresses, address => Assert.Single(mails, m => m.Contains("To: " + address)));
            // The output line pads the account to nine digits, then four spaces, then the address;
            // for example, account 4711 gives "000004711    " followed by the address.
            Assert.Contains(account.ToString("000000000") + "    " + addresses[0], output);
        }

        [Fact]
        public void ResubmitPaidTransactionsPostsTheCardPaymentsPaidAtTheGatewayButNeverPosted()
        {
            int can = new Random().Next(100000, 999999999);
            string[] payRefs = { Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N") };
            decimal[] amounts = { 75.25m, 40.00m };
            // For each of the two payments, this builds the chain from invoice to session
            // transaction, cart, cart payment and pay reference, and ends in a web payment with
            // status 'B'. That last row is the one the job is expected to pick up and post.
            for (int i = 0; i < 2; i++)
            {
                int session = new Random().Next(100000, 999999999);
                // RETURNING gives the generated invoice number, which keys the cart payment, the
                // pay reference and the AUTH and TRANSACTION_ID values.
                int invoice = (int)db.Scalar("INSERT INTO dbo.MCS_INVOICE (ACCOUNT_NO, DESCRIPTION, PROGRAM_AREA, PROGRAM_TXN, INVOICE_AMT_DUE_CAD, SESSION_NBR) " +
                    "VALUES (@can, 'IFTA;LICENCE', 'IFTA', 'LICENCE', @amount, @session) RETURNING INVOICE_NO", "can", can, "amount", amounts[i], "session", session);
                db.Scalar("INSERT INTO dbo.MV_SRVC_TRANS (SESSION_NBR, ACCOUNT_NBR, TRANS_STATUS, LAST_UPD_TS) VALUES (@session, @can, 'A', CURRENT_TIMESTAMP)", "session", session, "can", can);
                int cart = (int)db.Scalar("INSERT INTO dbo.MV_CART (PAYER_CAN) VALUES (@can) RETURNING CART_ID", "can", can);
                db.Scalar("INSERT INTO dbo.MV_CART_INV_PAY (CART_ID, INVOICE_NBR, CART_PAY_AMT_CAD) VALUES (@cart, @inv, @amount)", "cart", cart, "inv", invoice, "amount", amounts[i]);
                db.Scalar("INSERT INTO dbo.MV_INV_PAY (INV_ID, PAY_REF_ID) VALUES (@inv, @ref)", "inv", invoice, "ref", payRefs[i]);
                // AUTH and TRANSACTION_ID are built in SQL from the invoice number; for invoice 12
                // they are AU12 and TX12.
                db.Scalar("INSERT INTO dbo.MV_WEB_PAY (PAY_REF_ID, PAY_TYPE, PAY_STAT_IND, PAY_AMT, AUTH, CC_MASK_NBR, TRANSACTION_ID, CREATE_USERID) " +
                    "VALUES (@ref, 'CICRD', 'B', @amount, 'AU' || @inv, '************4242', 'TX' || @inv, 'PROVIDER1')", "ref", payRefs[i], "amount", amounts[i], "inv", invoice);
            }

            (int exitCode, string output) = RunJob("ResubmitPaidTransactions");

            Assert.True(exitCode == 0, output);
            // The job's summary must count both inserted payments as found and posted.
            Assert.Contains("SuccessFlag: True, TotalRecords: 2, SuccessRecords: 2", output);
            for (int i = 0; i < 2; i++)
            {
                // The joins on FIN_TRANS_ID only match once the job has set it on the web payment
                // and the invoice payment. The expected text for the first payment is "P P P CICRD
                // 75.25".
                Assert.Equal("P P P CICRD " + amounts[i].ToString("0.00"), db.Scalar("SELECT i.INVOICE_STATUS || ' ' || ip.INV_PAY_STAT || ' ' || w.PAY_STAT_IND || ' ' || m.PAY_TYPE || ' ' || m.PAY_AMT " +
                    "FROM dbo.MV_WEB_PAY w JOIN dbo.MV_INV_PAY ip ON ip.PAY_REF_ID = w.PAY_REF_ID AND ip.FIN_TRANS_ID = w.FIN_TRANS_ID JOIN dbo.MCS_INVOICE i ON i.INVOICE_NO = ip.INV_ID " +
                    "JOIN dbo.MV_FIN_PAY p ON p.FIN_TRANS_ID = w.FIN_TRANS_ID AND p.PAY_REF_ID = w.PAY_REF_ID JOIN dbo.MV_FIN_PAY_METHOD m ON m.FIN_TRANS_ID = p.FIN_TRANS_ID WHERE w.PAY_REF_ID = @ref", "ref", payRefs[i]));
                // All of the reference's detail activities are joined with spaces; the expected
                // text needs the reference, its two-decimal amount and the auth code prefix, in
                // that order.
                Assert.Contains(" " + payRefs[i] + " " + amounts[i].ToString("0.00") + " auth AU", db.Scalar("SELECT string_agg(ACTIVITY, ' ') FROM dbo.ONLINE_BATCH_PROCESS_DETAIL WHERE ACTIVITY LIKE 'Posted: %' || @ref || '%'", "ref", payRefs[i]) as string);
            }
        }

        /// <summary>
        /// Walks up from the test binaries to the folder holding VehiclePermit.slnx and runs the
        /// runner project there. If no ancestor has that file, root becomes null and Path.Combine
        /// throws. The "--" passes the job name and the arguments after it to the runner rather
        /// than to dotnet.
        /// </summary>
        private static (int, string) RunJob(params string[] args)
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "VehiclePermit.slnx")))
                root = Path.GetDirectoryName(root);
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string arg in new[] { "run", "--project", Path.Combine(root, "004_EntServiceLayerStandard", "runner"), "--" }.Concat(args))
                start.ArgumentList.Add(arg);
            using (Process process = Process.Start(start))
            {
                // The result is standard output followed by standard error, so the assertions
                // search both.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                // ExitCode can only be read after the process has exited.
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }
    }
}
