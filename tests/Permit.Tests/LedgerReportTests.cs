/*
 * Drives the ledger report page of the running web app over HTTP the way a browser would, and
 * checks its PDFs, e-mails and validation messages against payments seeded straight into the
 * database. Each test signs in, opens the page through the home menu and then chains posts. Every
 * post re-sends the fields scraped from the previous response plus the test's changes, so the
 * server-side page state carries from one step to the next. PDF reports are found through the
 * window.open script in the response and read back as plain text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using UglyToad.PdfPig;
using Utility.Standard.Util;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The ledger reports (Ledger_Report/LedgerReport.aspx, opened from the menu) over the payments the
    /// tests insert (accounts and offices 11xxx), against the running app (PERMIT_BASE_URL) and its
    /// database (PERMIT_DB_CONNECTION).
    /// </summary>
    public class LedgerReportTests
    {
        /// <summary>
        /// The trailing slash is trimmed because every URL is built as baseUrl + "/path".
        /// </summary>
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        private static readonly string connectionString = Environment.GetEnvironmentVariable("PERMIT_DB_CONNECTION")
            ?? "Host=127.0.0.1;Port=5432;Database=permit;Username=permit;Password=permit";
        /// <summary>
        /// The app's mail is read from the .eml files in this folder, so the e-mail test depends on
        /// the app writing its mail here.
        /// </summary>
        private const string MailPickupFolder = "/tmp/permit-web-mail";
        /// <summary>
        /// This is the name prefix ASP.NET gives the content page's controls in posted form fields,
        /// such as Page + "ProceedBtn".
        /// </summary>
        private const string Page = "ctl00$ContentPlaceHolder1$";

        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test.
        /// Deleting first keeps the inserts from hitting leftovers of earlier runs. The seed is two
        /// payments (150.00 and 75.25) at location 11001 of type 'O' and one payment (40.00) at
        /// 11002 of type 'W', all on 11 Nov 2025.
        /// </summary>
        public LedgerReportTests()
        {
            execute("DELETE FROM coo.MCS_PERMIT_ODOW_PAYMENT WHERE ACCOUNT_NBR BETWEEN 11000 AND 11999;"
                + "DELETE FROM dbo.CD_LOCATION WHERE LOC_ID IN ('11001', '11002');"
                + "INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME, OFF_TYPE) VALUES ('11001', 'Ledger Test Office', 'O'), ('11002', 'Ledger Test Web', 'W');"
                + "INSERT INTO coo.MCS_PERMIT_ODOW_PAYMENT (ACCOUNT_NBR, PERMIT_CD, PERMIT_NBR, OFFICE_ID, PAYMENT_TYPE, GL_CD, PAYMENT_AMT, PAYMENT_TS, LAST_UPD_USERID) VALUES"
                + " (11001, 'AN20', 'P11001', '11001', 'CASH', 'GL11', 150.00, TIMESTAMP '2025-11-11 09:30', 'CLERK1'),"
                + " (11002, 'SN20', 'P11002', '11001', 'CHQ', 'GL11', 75.25, TIMESTAMP '2025-11-11 14:00', 'CLERK1'),"
                + " (11003, 'AN20', 'P11003', '11002', 'CC', 'GL12', 40.00, TIMESTAMP '2025-11-11 16:00', 'WEB')");
        }

        [Fact]
        public async Task DailyDetailReportOfAnOfficeListsTheDaysPayments()
        {
            using (HttpClient supervisor = await signIn("SUPERVISOR1"))
            {
                string html = await openFromMenu(supervisor);
                // Posting with the dropdown as __EVENTTARGET replays its autopostback, so the page
                // re-renders for report type D before Proceed is posted.
                html = await post(supervisor, html, Page + "ddlReportType", new Dictionary<string, string> { { Page + "ddlReportType", "D" } });
                html = await post(supervisor, html, null, new Dictionary<string, string>
                {
                    { Page + "ddlOfficeID", "11001" }, { Page + "txtPaymentDate", "11/11/2025" }, { Page + "ddlElecDelType", "D" }, { Page + "ProceedBtn", "Proceed" }
                });
                // This captures the relative PDF path after "../" in the page's window.open call.
                // With no match it yields "", which the next assertion rejects.
                string report = Regex.Match(html, "window.open\\('\\.\\./(Reports/DailyDetailReport_[0-9]+\\.pdf)'").Groups[1].Value;
                Assert.NotEqual("", report);
                string text = pdfText(await supervisor.GetByteArrayAsync(baseUrl + "/" + report));
                Assert.Contains("P11001", text);
                Assert.Contains("75.25", text);
                // P11003 was paid at office 11002, so it must stay out of office 11001's report.
                Assert.DoesNotContain("P11003", text);
            }
        }

        [Fact]
        public async Task DailyLedgerReportIsEmailedWithThePermitAttachmentTemplate()
        {
            using (HttpClient supervisor = await signIn("SUPERVISOR1"))
            {
                string html = await openFromMenu(supervisor);
                html = await post(supervisor, html, Page + "ddlElecDelType", new Dictionary<string, string> { { Page + "ddlElecDelType", "E" } });
                // Mail files written from one second before the post onward count as this test's,
                // and Single then requires exactly one of them to name the address.
                DateTime before = DateTime.Now.AddSeconds(-1);
                html = await post(supervisor, html, null, new Dictionary<string, string>
                {
                    { Page + "ddlReportType", "A" }, { Page + "ddlOfficeID", "O" }, { Page + "txtPaymentDate", "11/11/2025" },
                    { Page + "txtEmail", "ledger11@example.com" }, { Page + "ProceedBtn", "Proceed" }
                });
                Assert.Contains("The report has been e-mailed to ledger11@example.com.", html);
                string mail = Directory.GetFiles(MailPickupFolder, "*.eml").Where(file => File.GetLastWriteTime(file) >= before)
                    .Select(File.ReadAllText).Single(text => text.Contains("ledger11@example.com"));
                Assert.Contains("Subject: DAILY LEDGER REPORT", mail);
                Assert.Contains("The attached report: DAILY LEDGER REPORT.", mail);
                Assert.Contains("application/pdf", mail);
            }
        }

        [Fact]
        public async Task WebSummaryListsOnlyWebOfficesAndEmptyDaysSayNoPayments()
        {
            using (HttpClient supervisor = await signIn("SUPERVISOR1"))
            {
                string html = await openFromMenu(supervisor);
                html = await post(supervisor, html, Page + "ddlReportType", new Dictionary<string, string> { { Page + "ddlReportType", "W" } });
                // After switching to type W, the office list must no longer offer location 11001,
                // whose type is 'O'.
                Assert.DoesNotContain("value=\"11001\"", html);
                html = await post(supervisor, html, null, new Dictionary<string, string>
                {
                    { Page + "ddlOfficeID", "11002" }, { Page + "txtFromDT", "10/11/2025" }, { Page + "txtToDate", "11/11/2025" }, { Page + "ProceedBtn", "Proceed" }
                });
                string text = pdfText(await supervisor.GetByteArrayAsync(baseUrl + "/"
                    + Regex.Match(html, "window.open\\('\\.\\./(Reports/WebSummaryReport_[0-9]+\\.pdf)'").Groups[1].Value));
                Assert.Contains("11002", text);
                Assert.Contains("40.00", text);
                Assert.DoesNotContain("150.00", text);
                Assert.DoesNotContain("No payments were found", html);

                // This posts over the previous response, so the report type and office carry over
                // while only the range changes. 1 to 2 Nov 2025 holds no seeded payment.
                html = await post(supervisor, html, null, new Dictionary<string, string>
                {
                    { Page + "txtFromDT", "01/11/2025" }, { Page + "txtToDate", "02/11/2025" }, { Page + "ProceedBtn", "Proceed" }
                });
                Assert.Contains("No payments were found for the report.", html);
            }
        }

        [Fact]
        public async Task ProceedRefusesFutureDatesReversedRangesAndMissingOrBadAddresses()
        {
            using (HttpClient supervisor = await signIn("SUPERVISOR1"))
            {
                string html = await openFromMenu(supervisor);
                // The date two days ahead is formatted dd/MM/yyyy, the form the page validates.
                string future = DateTime.Now.AddDays(2).ToString("dd/MM/yyyy");
                string refused = await post(supervisor, html, null, new Dictionary<string, string>
                    { { Page + "ddlReportType", "A" }, { Page + "txtPaymentDate", future }, { Page + "ProceedBtn", "Proceed" } });
                Assert.Contains("Payment Date cannot be a future date.", refused);
                Assert.DoesNotContain("Reports/", refused);

                // The post goes against the original page again rather than the refused one, so
                // each check starts from the same state. 31/02/2025 is a well-formed but
                // impossible date.
                refused = await post(supervisor, html, null, new Dictionary<string, string>
                    { { Page + "ddlReportType", "A" }, { Page + "txtPaymentDate", "31/02/2025" }, { Page + "ProceedBtn", "Proceed" } });
                Assert.Contains("Payment Date is not a valid date (dd/mm/yyyy).", refused);

                // Report type S is selected through its autopostback before posting the From/To
                // range, in which From (11 Nov) comes after To (10 Nov).
                html = await post(supervisor, html, Page + "ddlReportType", new Dictionary<string, string> { { Page + "ddlReportType", "S" } });
                refused = await post(supervisor, html, null, new Dictionary<string, string>
                    { { Page + "txtFromDT", "11/11/2025" }, { Page + "txtToDate", "10/11/2025" }, { Page + "ProceedBtn", "Proceed" } });
                Assert.Contains("From Date must not be after To Date.", refused);

                // E-mail delivery is selected first. The address is then posted missing, and after
                // that posted as text that is not an address.
                html = await post(supervisor, html, Page + "ddlElecDelType", new Dictionary<string, string> { { Page + "ddlElecDelType", "E" } });
                refused = await post(supervisor, html, null, new Dictionary<string, string> { { Page + "ProceedBtn", "Proceed" } });
                Assert.Contains("E-mail is required.", refused);
                refused = await post(supervisor, html, null, new Dictionary<string, string> { { Page + "txtEmail", "not-an-address" }, { Page + "ProceedBtn", "Proceed" } });
                Assert.Contains("E-mail is not valid.", refused);
            }
        }

        [Fact]
        public async Task OnlySuperRolesMayPickTheOffice()
        {
            using (HttpClient supervisor = await signIn("SUPERVISOR1"))
            {
                // ASP.NET marks a disabled select with class aspNetDisabled. The supervisor's
                // office list must lack it, and the clerk's must have it with option "01"
                // preselected.
                Assert.DoesNotMatch("<select name=\"ctl00\\$ContentPlaceHolder1\\$ddlOfficeID\" [^>]*class=\"aspNetDisabled\"", await openFromMenu(supervisor));
            }
            using (HttpClient clerk = await signIn("CLERK1"))
            {
                string html = await openFromMenu(clerk);
                Assert.Matches("<select name=\"ctl00\\$ContentPlaceHolder1\\$ddlOfficeID\" [^>]*class=\"aspNetDisabled\"", html);
                Assert.Contains("<option selected=\"selected\" value=\"01\">", html);
            }
        }

        private static async Task<HttpClient> signIn(string userId)
        {
            // The cookie container keeps the signed-in session across the test's requests.
            // Following redirects lets openFromMenu read the final URL. The caller disposes the
            // client.
            HttpClient browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true });
            (await WebForm.enter(browser, userId)).EnsureSuccessStatusCode();
            return browser;
        }

        /// <summary>The ledger report page, reached through the home page's menu entry REPORTS / LEDGER REPORT.</summary>
        private static async Task<string> openFromMenu(HttpClient browser)
        {
            string home = await browser.GetStringAsync(baseUrl + "/ODOW_Default.aspx");
            // The menu's postback argument is read from the HTML-encoded __doPostBack call (&#39;
            // is a quote) of the LEDGER REPORT entry. If the entry is missing, the argument is ""
            // and the URL assertion below fails.
            string argument = Regex.Match(home, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">LEDGER REPORT<").Groups[1].Value;
            // Only hidden inputs, mostly the page's state fields, are posted with the menu event.
            // The page is reached by the redirect that follows.
            HttpResponseMessage page = await browser.PostAsync(baseUrl + "/ODOW_Default.aspx", new FormUrlEncodedContent(form(home, "ctl00$ODOWMenu", argument, "hidden")));
            Assert.True(page.IsSuccessStatusCode, await page.Content.ReadAsStringAsync());
            Assert.EndsWith("/Ledger_Report/LedgerReport.aspx", page.RequestMessage.RequestUri.AbsolutePath);
            return await page.Content.ReadAsStringAsync();
        }

        /// <summary>Posts the page's form with its current values, the changes and the postback target.</summary>
        private static async Task<string> post(HttpClient browser, string html, string target, Dictionary<string, string> changes)
        {
            // A null target becomes an empty __EVENTTARGET, which makes a plain submit whose
            // button is named in the changes. The changes then override or add to the scraped
            // values.
            Dictionary<string, string> fields = form(html, target ?? "", "", "hidden|text");
            foreach (KeyValuePair<string, string> change in changes)
            {
                fields[change.Key] = change.Value;
            }
            HttpResponseMessage response = await browser.PostAsync(baseUrl + "/Ledger_Report/LedgerReport.aspx", new FormUrlEncodedContent(fields));
            return await response.Content.ReadAsStringAsync();
        }

        private static Dictionary<string, string> form(string html, string target, string argument, string inputTypes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Only inputs whose type attribute comes first and matches one of the |-separated
            // types are captured, so checkboxes and radios are never re-posted. A duplicate name
            // keeps the last value found.
            foreach (Match input in Regex.Matches(html, "<input type=\"(?:" + inputTypes + ")\"[^>]*>"))
            {
                string name = Regex.Match(input.Value, " name=\"([^\"]*)\"").Groups[1].Value;
                fields[WebUtility.HtmlDecode(name)] = WebUtility.HtmlDecode(Regex.Match(input.Value, " value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Disabled selects are skipped because browsers do not post disabled controls. The
                // clerk's locked office list is therefore sent only if a test adds it explicitly.
                if (select.Value.Contains("disabled=\"disabled\""))
                {
                    continue;
                }
                Match selected = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                // With no selected option, the first option's value is used, as a browser would
                // submit it. An empty select gives "".
                fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(selected.Success ? selected.Groups[1].Value
                    : Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\"").Groups[1].Value);
            }
            fields["__EVENTTARGET"] = target;
            fields["__EVENTARGUMENT"] = argument;
            return fields;
        }

        private static string pdfText(byte[] pdf)
        {
            using (PdfDocument document = PdfDocument.Open(pdf))
            {
                // The words of all pages are joined with single spaces, so assertions are
                // substring checks on this flattened text.
                return string.Join(" ", document.GetPages().SelectMany(page => page.GetWords()).Select(word => word.Text));
            }
        }

        /// <summary>
        /// The whole string runs as one command, so the semicolon-separated statements of the
        /// constructor go in a single round trip.
        /// </summary>
        private static void execute(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
