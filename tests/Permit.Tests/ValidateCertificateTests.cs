/*
 * Drives the certificate upload and validation page over HTTP the way a signed-in user would, then
 * checks the rows and files the app leaves behind. The constructor clears and reseeds account
 * 11101's client, permit and two supplements before each test. Each test signs in through
 * WebForm.enter and opens the page with the home page's menu postback. It then posts the page's
 * own form back with a few changes, so every post is built from the HTML of the previous answer.
 * Database checks go through row and execute, each opening its own connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using Utility.Standard.Util;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// Uploading and validating tow-truck certificates (Certificate/ValidateCertificate.aspx, opened
    /// from the menu) of a permit the tests insert (account 11101), against the running app
    /// (PERMIT_BASE_URL) and its database (PERMIT_DB_CONNECTION).
    /// </summary>
    public class ValidateCertificateTests
    {
        /// <summary>
        /// The trailing slash is trimmed so that paths beginning with "/" join without a double
        /// slash.
        /// </summary>
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        private static readonly string connectionString = Environment.GetEnvironmentVariable("PERMIT_DB_CONNECTION")
            ?? "Host=127.0.0.1;Port=5432;Database=permit;Username=permit;Password=permit";
        /// <summary>
        /// The tests read the file the app stored here and write one of their own, so the app must
        /// use this same folder on the same machine.
        /// </summary>
        private const string CertificateFolder = "/tmp/permit-web-files/certificates/";
        /// <summary>
        /// Page is the name prefix of the page's content controls. Row adds the grid row named
        /// ctl02, which the page reports as row 1.
        /// </summary>
        private const string Page = "ctl00$ContentPlaceHolder1$";
        private const string Row = Page + "grvPermitDetailsCF$ctl02$";
        private const string Url = "/Certificate/ValidateCertificate.aspx";

        /// <summary>
        /// Deletes go from referencing rows to referenced ones (log, document links, documents,
        /// supplements, permits, clients) before reinserting. Both supplements share annual permit
        /// AN11101, but only TT11101 (sequence 11101) has a permit row, with status 'A'. TT11102
        /// (sequence 11102) has none, which later tests expect to be treated as not issued.
        /// </summary>
        public ValidateCertificateTests()
        {
            // The "|" after the number keeps the pattern from also matching accounts such as
            // 111010.
            execute("DELETE FROM dbo.MCS_TRANS_LOG WHERE ROW_IMAGE_TEXT LIKE '%ACCOUNT_NBR=11101|%';"
                + "DELETE FROM coo.MCS_DOCUMENT_REL_CPARS WHERE ACCOUNT_NBR = 11101;"
                + "DELETE FROM dbo.MCS_DOCUMENT WHERE ACCOUNT_NBR = 11101;"
                + "DELETE FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 11101;"
                + "DELETE FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 11101;"
                + "DELETE FROM dbo.MCS_BUS_CLIENT WHERE CAN = 11101; DELETE FROM dbo.MCS_CLIENT WHERE CAN = 11101;"
                + "INSERT INTO dbo.MCS_CLIENT (CAN, CLIENT_STATUS, TIN, NSC_NO, NSC_EXEMP_CODE) VALUES (11101, 'A', 123456789, 'NSC11101', 'N');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME) VALUES (11101, 'Tow 11101 Ltd');"
                + "INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, PERMIT_STATUS) VALUES"
                + " (11101, 'SV20', 2026, 1, 11101, 1, 'TT11101', 'A');"
                + "INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, APPLICATION_NBR, PERMIT_NBR, SUP_STAT_IND, REFS_AN_PERMIT_NBR) VALUES"
                + " (11101, 'SV20', 2026, 1, 11101, 1, 11101, 'TT11101', 'C', 'AN11101'),"
                + " (11101, 'SV20', 2026, 1, 11102, 1, 11102, 'TT11102', 'C', 'AN11101')");
        }

        /// <summary>
        /// Upload path: the page is prefilled with the account and NSC number, Find lists the
        /// certificate, and Proceed with a checked row and a file shows a confirmation. Confirming
        /// that redirects home with a message. The stored name, the permit's DR status, the file
        /// contents and the VALIDATE_CER document link are then checked.
        /// </summary>
        [Fact]
        public async Task UploadedCertificateIsKeptAndThePermitWaitsForValidation()
        {
            using (HttpClient clerk = await signIn())
            {
                string html = await openFromMenu(clerk, "UPLOAD CERTIFICATES");
                Assert.Contains("value=\"11101\"", html);
                Assert.Contains("value=\"NSC11101\"", html);
                html = await post(clerk, html, new Dictionary<string, string> { { Page + "txtCertificateNo", "TT11101" }, { Page + "btnFind", "Find" } });
                Assert.Contains(">TT11101<", html);
                // The file goes as a multipart part on the row's upload control, in the same post
                // that checks the row.
                html = await post(clerk, html, new Dictionary<string, string> { { Row + "chkSelect", "on" }, { Page + "btnProceed", "Proceed" } },
                    Row + "fuDocUpload", "tow11101.pdf", "%PDF-1.4 certificate 11101");
                Assert.Contains("Upload Certificates", html);
                Assert.Contains(">TT11101<", html);
                // Posted directly rather than through post so that the final RequestUri can be
                // checked: the redirect is followed, and the URI is the home page's.
                HttpResponseMessage done = await clerk.PostAsync(baseUrl + Url, new FormUrlEncodedContent(form(html, new Dictionary<string, string> { { Page + "btnProceedConfm", "Proceed" } })));
                Assert.EndsWith("/ODOW_Default.aspx", done.RequestMessage.RequestUri.AbsolutePath);
                Assert.Contains("The certificates have been uploaded.", await done.Content.ReadAsStringAsync());
            }
            object[] supplement = row("SELECT S.TOW_TRUCK_CERTIFICATE_PATH, P.PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW_SUP S JOIN coo.MCS_PERMIT_ODOW P USING (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR) WHERE S.PERMIT_NBR = 'TT11101'");
            // The stored name is the upload's stem, an underscore and digits or underscores, with
            // the .pdf extension kept.
            Assert.Matches("^tow11101_[0-9_]+\\.pdf$", (string)supplement[0]);
            Assert.Equal("DR", supplement[1]);
            Assert.Equal("%PDF-1.4 certificate 11101", File.ReadAllText(CertificateFolder + supplement[0]));
            Assert.Equal("VALIDATE_CER", row("SELECT R.MODULE_NAME FROM coo.MCS_DOCUMENT_REL_CPARS R JOIN dbo.MCS_DOCUMENT D USING (DOC_NBR) WHERE R.PERMIT_NBR = 'TT11101' AND D.ACCOUNT_NBR = 11101")[0]);
        }

        /// <summary>
        /// Seeds the state an upload would leave (stored name and DR status) and writes the file
        /// itself, so it does not depend on the first test having run.
        /// </summary>
        [Fact]
        public async Task ValidatedCertificateGetsTheChosenStatusAndIsQueuedForScanning()
        {
            execute("UPDATE coo.MCS_PERMIT_ODOW_SUP SET TOW_TRUCK_CERTIFICATE_PATH = 'tow11101_v.pdf' WHERE PERMIT_NBR = 'TT11101';"
                + "UPDATE coo.MCS_PERMIT_ODOW SET PERMIT_STATUS = 'DR' WHERE PERMIT_NBR = 'TT11101'");
            Directory.CreateDirectory(CertificateFolder);
            File.WriteAllText(CertificateFolder + "tow11101_v.pdf", "%PDF-1.4 uploaded 11101");
            using (HttpClient supervisor = await signIn())
            {
                string html = await openFromMenu(supervisor, "VALIDATE CERTIFICATES");
                html = await post(supervisor, html, new Dictionary<string, string> { { Page + "txtAnnualPermitNo", "AN11101" }, { Page + "btnFind", "Find" } });
                Assert.True(html.Contains(">TT11101<"), html);
                // TT11102 is left out of the results because its supplement has no permit row.
                Assert.DoesNotContain(">TT11102<", html);

                // The download is a postback with the row's download link as event target. The
                // answer body must equal the file written above.
                HttpResponseMessage download = await supervisor.PostAsync(baseUrl + Url, new FormUrlEncodedContent(form(html,
                    new Dictionary<string, string> { { "__EVENTTARGET", Page + "grvPermitDetailsCF$ctl02$lbtnDownload" } })));
                Assert.Equal("%PDF-1.4 uploaded 11101", await download.Content.ReadAsStringAsync());

                html = await post(supervisor, html, new Dictionary<string, string>
                {
                    { Row + "chkSelect", "on" }, { Row + "ddlCertificateStatus", "D" }, { Page + "DmsScan", "rdoScanLater" }, { Page + "btnProceed", "Proceed" }
                });
                // The confirmation page must show "Replaced".
                Assert.Contains("Replaced", html);
                HttpResponseMessage done = await supervisor.PostAsync(baseUrl + Url, new FormUrlEncodedContent(form(html, new Dictionary<string, string> { { Page + "btnProceedConfm", "Proceed" } })));
                Assert.Contains("The certificates have been validated.", await done.Content.ReadAsStringAsync());
            }
            // The permit takes the status chosen in the row's list.
            Assert.Equal("D", row("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE PERMIT_NBR = 'TT11101'")[0]);
            object[] document = row("SELECT D.DOC_NBR, D.QUEUE_ID FROM dbo.MCS_DOCUMENT D JOIN coo.MCS_DOCUMENT_REL_CPARS R USING (DOC_NBR) WHERE R.PERMIT_NBR = 'TT11101'");
            // With scanning chosen for later, the document's QUEUE_ID is expected to equal its own
            // DOC_NBR.
            Assert.Equal(document[0], document[1]);
            // The "|" keeps DOC_NBR=12 from matching 123. COUNT(*) comes back from PostgreSQL as a
            // bigint, hence 2L.
            Assert.Equal(2L, row("SELECT COUNT(*) FROM dbo.MCS_TRANS_LOG WHERE TABLE_NAME = 'MCS_DOCUMENT' AND ROW_IMAGE_TEXT LIKE 'DOC_NBR=" + document[0] + "|%'")[0]);
        }

        /// <summary>
        /// Each refusal is posted from the same HTML, so every check starts from the same page
        /// state. The long name is 77 "c"s plus ".pdf", 81 characters, one over the 80 the message
        /// names.
        /// </summary>
        [Fact]
        public async Task FindAndProceedRefuseMissingNumbersUnknownOrUnissuedPermitsAndBadFiles()
        {
            using (HttpClient clerk = await signIn())
            {
                string html = await openFromMenu(clerk, "UPLOAD CERTIFICATES");
                Assert.Contains("Enter Annual Permit No. or Certificate No.", await post(clerk, html, new Dictionary<string, string> { { Page + "btnFind", "Find" } }));
                Assert.Contains("No records match the search.", await post(clerk, html,
                    new Dictionary<string, string> { { Page + "txtCertificateNo", "TT19999" }, { Page + "btnFind", "Find" } }));
                Assert.Contains("The permit of the certificate has not been issued.", await post(clerk, html,
                    new Dictionary<string, string> { { Page + "txtCertificateNo", "TT11102" }, { Page + "btnFind", "Find" } }));

                // The found results replace html so that the following Proceed posts carry the
                // grid row.
                html = await post(clerk, html, new Dictionary<string, string> { { Page + "txtCertificateNo", "TT11101" }, { Page + "btnFind", "Find" } });
                Assert.Contains("Select a certificate.", await post(clerk, html, new Dictionary<string, string> { { Page + "btnProceed", "Proceed" } }));
                Assert.Contains("Upload a certificate for row 1.", await post(clerk, html,
                    new Dictionary<string, string> { { Row + "chkSelect", "on" }, { Page + "btnProceed", "Proceed" } }));
                Assert.Contains("A certificate must be a JPG, JPEG, PNG or PDF file.", await post(clerk, html,
                    new Dictionary<string, string> { { Row + "chkSelect", "on" }, { Page + "btnProceed", "Proceed" } }, Row + "fuDocUpload", "tow11101.txt", "text"));
                Assert.Contains("file name cannot be longer than 80 characters.", await post(clerk, html,
                    new Dictionary<string, string> { { Row + "chkSelect", "on" }, { Page + "btnProceed", "Proceed" } }, Row + "fuDocUpload", new string('c', 77) + ".pdf", "%PDF"));
            }
        }

        /// <summary>
        /// Each client has its own cookie container, so the permit app session it receives stays
        /// separate. Both the "clerk" and the "supervisor" are SUPERVISOR1 with account 11101.
        /// EnsureSuccessStatusCode throws unless the permit app answers with a 2xx status.
        /// </summary>
        private static async Task<HttpClient> signIn()
        {
            HttpClient browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            (await WebForm.enter(browser, "SUPERVISOR1", 11101)).EnsureSuccessStatusCode();
            return browser;
        }

        /// <summary>The certificate page, reached through the home page's menu entry CERTIFICATES / text.</summary>
        private static async Task<string> openFromMenu(HttpClient browser, string text)
        {
            string home = await browser.GetStringAsync(baseUrl + "/ODOW_Default.aspx");
            // Menu items are rendered as __doPostBack calls with quotes encoded as &#39;. This
            // captures the argument of the item whose link text is text, which goes into the
            // pattern as is. The argument is empty when no item matches.
            string argument = Regex.Match(home, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">" + text + "<").Groups[1].Value;
            Dictionary<string, string> fields = hidden(home);
            fields["__EVENTTARGET"] = "ctl00$ODOWMenu";
            fields["__EVENTARGUMENT"] = argument;
            // Posting back with the menu as event target makes the app redirect to the certificate
            // page, which the assertion confirms.
            HttpResponseMessage page = await browser.PostAsync(baseUrl + "/ODOW_Default.aspx", new FormUrlEncodedContent(fields));
            Assert.EndsWith(Url, page.RequestMessage.RequestUri.AbsolutePath);
            return await page.Content.ReadAsStringAsync();
        }

        /// <summary>Posts the page's form (multipart, as the page's form is) with the changes and, when named, one file.</summary>
        private static async Task<string> post(HttpClient browser, string html, Dictionary<string, string> changes, string fileField = null,
            string fileName = null, string fileText = null)
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> field in form(html, changes))
            {
                // Each scraped or changed field becomes a named string part.
                content.Add(new StringContent(field.Value), field.Key);
            }
            if (fileField != null)
            {
                // The file's bytes are fileText in ASCII, and fileName becomes the part's file
                // name, the name whose extension and length the page checks.
                content.Add(new ByteArrayContent(Encoding.ASCII.GetBytes(fileText)), fileField, fileName);
            }
            // Always posts to the certificate page, whatever the form's action is.
            return await (await browser.PostAsync(baseUrl + Url, content)).Content.ReadAsStringAsync();
        }

        /// <summary>The page's hidden and text fields, checked radio buttons and selected options, with the changes.</summary>
        private static Dictionary<string, string> form(string html, Dictionary<string, string> changes)
        {
            // Starts from the hidden fields, which carry the page's state from one post to the
            // next.
            Dictionary<string, string> fields = hidden(html);
            // Only inputs rendered with type as their first attribute are matched.
            foreach (Match input in Regex.Matches(html, "<input type=\"text\"[^>]*>"))
            {
                fields[WebUtility.HtmlDecode(Regex.Match(input.Value, " name=\"([^\"]*)\"").Groups[1].Value)] =
                    WebUtility.HtmlDecode(Regex.Match(input.Value, " value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (Match radio in Regex.Matches(html, "<input [^>]*type=\"radio\"[^>]*checked=\"checked\"[^>]*>"))
            {
                // The radio's value is taken without HTML decoding, unlike its name.
                fields[WebUtility.HtmlDecode(Regex.Match(radio.Value, " name=\"([^\"]*)\"").Groups[1].Value)] = Regex.Match(radio.Value, " value=\"([^\"]*)\"").Groups[1].Value;
            }
            foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Each select's name is mapped to an option value found in its body. Tests that
                // need a particular value set it through changes, as the validation test does for
                // ddlCertificateStatus.
                fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = Regex.Match(select.Groups[2].Value, "<option (?:selected=\"selected\" )?value=\"([^\"]*)\"").Groups[1].Value;
            }
            // Reset to empty so that a post is not taken as an event. A change can still set them,
            // as the download post does.
            fields["__EVENTTARGET"] = "";
            fields["__EVENTARGUMENT"] = "";
            // Changes go last so they override scraped values. They also add fields the scrape
            // leaves out, such as checked boxes and the one button that was clicked.
            foreach (KeyValuePair<string, string> change in changes)
            {
                fields[change.Key] = change.Value;
            }
            return fields;
        }

        /// <summary>
        /// A later input with the same name overwrites an earlier one.
        /// </summary>
        private static Dictionary<string, string> hidden(string html)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input type=\"hidden\"[^>]*>"))
            {
                fields[WebUtility.HtmlDecode(Regex.Match(input.Value, " name=\"([^\"]*)\"").Groups[1].Value)] =
                    WebUtility.HtmlDecode(Regex.Match(input.Value, " value=\"([^\"]*)\"").Groups[1].Value);
            }
            return fields;
        }

        /// <summary>
        /// Returns only the first row's values and asserts that there is one, using the SQL as the
        /// failure message. Database nulls come back as DBNull.Value.
        /// </summary>
        private static object[] row(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read(), sql);
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    return values;
                }
            }
        }

        /// <summary>
        /// Several statements separated by semicolons are sent as one command, as the constructor
        /// does.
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
