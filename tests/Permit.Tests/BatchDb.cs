using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using GenUtil.Util;
using Npgsql;

namespace Permit.Tests
{
    /// <summary>
    /// Rows for the batch-job and code-table tests (keys 50500–50599), and what the jobs left: their
    /// batch runs and the e-mails in the pickup folder.
    /// </summary>
    public static class BatchDb
    {
        public static void Exec(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Removes the account's permits, supplements, work-queue items and business clients.
        /// </summary>
        public static void Reset(int account)
        {
            foreach (string table in new[] { "coo.MCS_PERMIT_ODOW", "coo.MCS_PERMIT_ODOW_HIST", "coo.MCS_PERMIT_ODOW_SUP", "coo.MCS_PERMIT_WORK_QUEUE" })
            {
                Exec("DELETE FROM " + table + " WHERE ACCOUNT_NBR = " + account);
            }
            Exec("DELETE FROM dbo.MCS_BUS_CLIENT WHERE CAN = " + account);
        }

        /// <summary>
        /// An account (business client) with a permit of 1990/01, seq 1, and its supplement 1 (application = account).
        /// </summary>
        public static void Permit(int account, string email, string permitCd, string status, string appStatus, string effDt, string expDt,
            string supStatus)
        {
            Reset(account);
            Exec("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME, EMAIL_ID) VALUES (" + account + ", 'Carrier " + account + "', '" + email + "')");
            Exec("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS,"
                + " PERMIT_APP_STATUS, PERMIT_EFF_DT, PERMIT_EXP_DT) VALUES (" + account + ", '" + permitCd + "', 1990, 1, 1, 1, 'P" + account + "', '"
                + status + "', '" + appStatus + "', DATE '" + effDt + "', DATE '" + expDt + "')");
            Exec("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, APPLICATION_NBR, PERMIT_NBR,"
                + " SUP_TYPE_IND, SUP_STAT_IND) VALUES (" + account + ", '" + permitCd + "', 1990, 1, 1, 1, " + account + ", 'P" + account + "', 'NPT', '"
                + supStatus + "')");
        }

        public static SessionContext Context(string userId)
        {
            return new SessionContext { UserId = userId, OfficeId = "01", IpAddress = "127.0.0.1", WorkstationId = "TEST", UserLanguagePref = "E" };
        }

        /// <summary>
        /// The status and activity lines of the user's latest run of the batch code.
        /// </summary>
        public static Tuple<string, List<string>> LastRun(string userId, string batchCode)
        {
            object batchId = Scalar("SELECT MAX(BATCH_ID) FROM dbo.MCS_ONLINE_BATCH_PROCESS WHERE CREATE_USERID = '" + userId + "' AND BATCH_CD = '" + batchCode + "'");
            List<string> activities = new List<string>();
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand("SELECT ACTIVITY FROM dbo.MCS_ONLINE_BATCH_PROCESS_DETAIL WHERE BATCH_ID = " + batchId + " ORDER BY UID1", connection))
            {
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        activities.Add(reader.GetString(0));
                    }
                }
            }
            return Tuple.Create((string)Scalar("SELECT STATUS FROM dbo.MCS_ONLINE_BATCH_PROCESS WHERE BATCH_ID = " + batchId), activities);
        }

        /// <summary>
        /// The text of the e-mail to the address dropped in the pickup folder since the time (a base64
        /// body decoded); null when none.
        /// </summary>
        public static string Mail(string address, DateTime since)
        {
            string folder = ConfigurationManager.AppSettings["MailPickupFolder"];
            return !Directory.Exists(folder) ? null : Directory.GetFiles(folder)
                .Where(file => File.GetLastWriteTime(file) >= since.AddSeconds(-1))
                .Select(File.ReadAllText)
                .Where(text => text.Contains(address))
                .Select(decoded)
                .FirstOrDefault();
        }

        /// <summary>
        /// The mail with its body decoded when the whole body is base64 (a text with non-ASCII letters).
        /// </summary>
        private static string decoded(string mail)
        {
            int bodyStart = mail.IndexOf("\r\n\r\n");
            return !mail.Substring(0, bodyStart).Contains("Content-Transfer-Encoding: base64") ? mail
                : mail + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(bodyStart + 4).Trim()));
        }
    }
}
