/*
 * Runs one permit batch job chosen by the first argument and then reports the outcome. Main builds
 * a session context from app settings and turns the remaining arguments into dates or numbers
 * through date and number. It then calls the matching BatchProcessService method. Afterwards it
 * prints the response and takes the last batch run the DAO returns for the job code and this user,
 * printing its status and activity lines. Exit code 0 means the response's success flag was set, 1
 * that it was not, and 2 a bad command line.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using PermitServiceLayer.Service.Impl;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace PermitBatchRunner
{
    /// <summary>
    /// Runs one permit batch job, named by its batch code, and prints what it did: the job's
    /// response and the activity lines of its batch run.
    /// </summary>
    public static class Program
    {
        private const string USAGE = "usage: mono PermitBatchRunner.exe <job> [args]\n"
            + "  EXP [processDate]                 expire the permits that expired before the date (default today)\n"
            + "  SDP [processDate]                 mark the applications stale dated\n"
            + "  RST <notifications.xml> [updateDate]  store and e-mail the restriction notifications of the file\n"
            + "  HQB [validateDate]                release the work-queue holds that ended by the date\n"
            + "  RWC <month> <year> [accountNo]    renewal notices (all accounts by default)\n"
            + "  ERN <month> <year> [accountNo]    expiration reminders\n"
            + "  URE [processDate]                 e-mail the creators of restrictions expiring within a week";

        public static int Main(string[] args)
        {
            // With no job given, the program prints the usage and stops with the same code 2 as
            // any other bad command line.
            if (args.Length == 0)
            {
                Console.Error.WriteLine(USAGE);
                return 2;
            }
            // BatchUserId and BatchOfficeId come from the app settings, and a missing setting
            // leaves its field null. UserId is also the CreateUserId filter used when the run is
            // looked up after the job.
            SessionContext context = new SessionContext
            {
                UserId = ConfigurationManager.AppSettings["BatchUserId"],
                OfficeId = ConfigurationManager.AppSettings["BatchOfficeId"],
                IpAddress = "127.0.0.1",
                WorkstationId = Environment.MachineName,
                UserLanguagePref = "E"
            };
            AppErrors appErrors = new AppErrors();
            BatchProcessService service = new BatchProcessServiceImpl();
            // Uppercased so that "exp" runs EXP. The uppercased form is also the BatchCode the run
            // is looked up by afterwards.
            string job = args[0].ToUpperInvariant();
            BatchResponse response;
            switch (job)
            {
                case "EXP":
                    response = service.UpdatePermitExpiredStatus(context, appErrors, "U", date(args, 1));
                    break;
                case "SDP":
                    response = service.UpdateStaleDatedPermitApplicationStatus(context, appErrors, "U", date(args, 1));
                    break;
                case "RST":
                    List<RestrictionNotificationVo> notifications;
                    // usage() exits the process, so a missing file argument or a path that does
                    // not exist never reaches File.OpenRead.
                    if (args.Length < 2 || !File.Exists(args[1]))
                        usage();
                    using (Stream stream = File.OpenRead(args[1]))
                    {
                        // XmlSerializer for a List<RestrictionNotificationVo> expects its default
                        // root element, ArrayOfRestrictionNotificationVo, with one
                        // RestrictionNotificationVo element per notification.
                        notifications = (List<RestrictionNotificationVo>)new XmlSerializer(typeof(List<RestrictionNotificationVo>)).Deserialize(stream);
                    }
                    int jobId = odowDaoFactory.getMcsPermitRestrictionNotificationDao().getRestrictionNotificationJobId();
                    // The send time is the current clock. The optional third argument, the update
                    // date, defaults to today through date.
                    response = service.SendRestrictionNotifications(context, appErrors, "U", DateTime.Now, date(args, 2), notifications, jobId);
                    break;
                case "HQB":
                    response = service.ExecuteQueueHoldBatchJob(context, appErrors, "U", date(args, 1), DateTime.Now);
                    break;
                case "RWC":
                    // Month and year are required, and number exits when either is absent, so "RWC
                    // 5" ends with code 2. The account is optional and -1 when absent, which the
                    // usage text describes as all accounts.
                    response = service.UpdateRenewalBatchProcessStatus(context, appErrors, "R", number(args, 1), number(args, 2),
                        UtilSettings.ExternalApplicationUrl, args.Length > 3 ? number(args, 3) : -1);
                    break;
                case "ERN":
                    response = service.ExecuteExpirationReminderNoticeBatchProcess(context, appErrors, "R", number(args, 1), number(args, 2),
                        UtilSettings.ExternalApplicationUrl, args.Length > 3 ? number(args, 3) : -1);
                    break;
                case "URE":
                    response = service.ExecuteUpcomingRestrictionExpirations(context, appErrors, "R", date(args, 1));
                    break;
                default:
                    Console.Error.WriteLine(USAGE);
                    return 2;
            }
            Console.WriteLine(response.toString());
            // Last throws InvalidOperationException when no run matches the job code and user, so
            // this report depends on a run having been recorded under that code by this user.
            OnlineBatchProcessDto run = GenDaoFactory.getOnlineBatchProcesDao()
                .getBatchProcessDtos(new OnlineBatchProcessDto { BatchCode = job, CreateUserId = context.UserId }).Last();
            Console.WriteLine("Batch " + run.BatchId + " (" + run.BatchCode + ") status " + run.Status + ":");
            foreach (OnlineBatchProcessDetailDto detail in GenDaoFactory.getOnlineBatchProcesDao().getBatchProcessDetailDtos(run.BatchId))
            {
                Console.WriteLine("  " + detail.Activity);
            }
            // A response whose success flag is false yields exit code 1, even though its batch run
            // was still printed above.
            return response.SuccessFlag ? 0 : 1;
        }

        /// <summary>
        /// The argument at index as a yyyy-MM-dd date; today when absent; the usage line and exit code 2 when it is no such date.
        /// </summary>
        private static DateTime date(string[] args, int index)
        {
            // Today is kept when the argument is absent. A present argument must match yyyy-MM-dd
            // exactly, so a month written without its leading zero exits with code 2.
            DateTime value = DateTime.Today;
            if (args.Length > index && !DateTime.TryParseExact(args[index], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                usage();
            return value;
        }

        /// <summary>
        /// The argument at index as a number; the usage line and exit code 2 when it is absent or no number.
        /// </summary>
        private static int number(string[] args, int index)
        {
            // Unlike date, there is no default: an absent index exits just as an unparsable one
            // does.
            int value = 0;
            if (args.Length <= index || !int.TryParse(args[index], out value))
                usage();
            return value;
        }

        private static void usage()
        {
            Console.Error.WriteLine(USAGE);
            // Exits at once, so date and number never return a value that failed to parse, and the
            // RST branch never opens a file it could not find.
            Environment.Exit(2);
        }
    }
}
