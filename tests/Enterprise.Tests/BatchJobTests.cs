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

        public BatchJobTests(WebApplicationFactory<Program> factory)
        {
            db = new TestDatabase(factory);
            settings = factory.Services.GetRequiredService<IConfiguration>();
        }

        [Fact]
        public void ThePermitCviewBaselineWritesTheActivePermitsToTheSaferFolder()
        {
            string permitNbr = "PB" + new Random().Next(10000000, 99999999);
            db.Scalar("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS, PERMIT_EFF_DT, PERMIT_EXP_DT) " +
                "VALUES (4711, 'AN20', 2026, 12, @seq, 0, @nbr, 'A', DATE '2026-12-01', DATE '2027-11-30')", "seq", new Random().Next(1, 999999999), "nbr", permitNbr);

            (int exitCode, string output) = RunJob("PermitCviewBaseline");

            Assert.True(exitCode == 0, output);
            string baseline = new DirectoryInfo(settings["UtilSettings:SAFERPermitCVIEWBaselineXmlFileFolderName"]).GetFiles("PB_*.xml").OrderBy(f => f.LastWriteTime).Last().FullName;
            Assert.Contains("<PermitNumber>" + permitNbr + "</PermitNumber>", File.ReadAllText(baseline));
            Assert.Equal("S", db.Scalar("SELECT STATUS_IND FROM dbo.ONLINE_BATCH_PROCESS WHERE BATCH_PROCESS_CODE = 'PCB' ORDER BY BATCH_ID DESC LIMIT 1"));
        }

        [Fact]
        public void TheEmailBlastMailsEachSelectedFleetWithAnAddress()
        {
            string run = Guid.NewGuid().ToString("N");
            string[] addresses = { "a" + run + "@fleet.test", "b" + run + "@fleet.test" };
            int account = new Random().Next(100000, 999999999);
            db.Scalar("INSERT INTO dbo.MCS_FLEET (ACCOUNT_NBR, FLEET_NBR, FLT_EXP_YEAR, FLT_EXP_MONTH, CMV_FLEET_TYPE, E_MAIL_ID) VALUES (@account, 1, 2027, 3, 'IRP', @a), " +
                "(@account, 2, 2027, 3, 'IRP', @b), (@account, 3, 2027, 3, 'IRP', '')", "account", account, "a", addresses[0], "b", addresses[1]);

            (int exitCode, string output) = RunJob("EmailBlast", "Renewal " + run, "Your fleets are due for renewal.", "IRP");

            Assert.True(exitCode == 0, output);
            string[] mails = Directory.GetFiles(settings["UtilSettings:EmailPickupDirectory"]).Select(File.ReadAllText).Where(m => m.Contains("Renewal " + run)).ToArray();
            Assert.All(addresses, address => Assert.Single(mails, m => m.Contains("To: " + address)));
            Assert.Contains(account.ToString("000000000") + "    " + addresses[0], output);
        }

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
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }
    }
}
