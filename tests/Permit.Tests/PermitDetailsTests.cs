/*
 * Drives the permit details page over HTTP as a browser would, then checks what the page stored by
 * querying the database directly. The static constructor runs the embedded fixture script before
 * the class is first used, and every test relies on the accounts it sets up. Each test uses its
 * own cookie-keeping client and enters either through the home page menu or through a hand-off
 * token. It then reads the returned HTML and posts the form back with changed fields through
 * click. Redirects are not followed, so each step's Location header is asserted before the next
 * page is fetched. The rows helper reads the stored permit and supplement rows by account, and
 * each permit code or account is written by only one test, so Assert.Single on those rows does not
 * depend on test order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using Utility.Standard.Util;
using Xunit;
using static Permit.Tests.WebForm;

namespace Permit.Tests
{
    /// <summary>
    /// The permit details page (the permit wizard's general step) against the running app
    /// (PERMIT_BASE_URL) and its database: Fixtures/PermitDetails.sql's accounts 80001-80004.
    /// </summary>
    public class PermitDetailsTests
    {
        /// <summary>
        /// PERMIT_BASE_URL overrides the local default. The trailing slash is trimmed so that paths
        /// beginning with '/' can be appended.
        /// </summary>
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        private static readonly string pageUrl = baseUrl + "/Permit/PermitDetails.aspx";
        /// <summary>
        /// Prefix under which the page's controls are posted inside the master page's content
        /// placeholder, e.g. Field + "txtNoOfPmtReq".
        /// </summary>
        private const string Field = "ctl00$ContentPlaceHolder1$";

        static PermitDetailsTests()
        {
            string sql;
            // The resource name is the assembly's namespace, folder and file name. If the script
            // is not embedded under this name, the stream is null and the StreamReader constructor
            // throws, which fails the type's initialization and with it every test of the class.
            using (Stream stream = typeof(PermitDetailsTests).Assembly.GetManifestResourceStream("Permit.Tests.Fixtures.PermitDetails.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            // The whole script is sent as a single command on its own connection.
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static HttpClient newBrowser()
        {
            // The cookie container keeps the session between requests. Redirects are not followed,
            // so tests can assert each 302's Location and fetch the target themselves.
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        }

        /// <summary>
        /// A hand-off with the account in hand and the permit function to start: no Enterprise screen
        /// links a function, so this one token is made here.
        /// </summary>
        private static async Task<HttpResponseMessage> handOff(HttpClient browser, string userId, int account, string function)
        {
            // The token's plain text is the user id, the current UTC ticks, the account and the
            // function joined by '|', and it is encrypted with the URL key. It is then escaped to
            // fit in the query string.
            string mcsToken = UrlCipher.encrypt("local-dev-url-key", userId + "|" + DateTime.UtcNow.Ticks + "|" + account + "|" + function);
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, baseUrl + "/ODOWEnterprise.aspx?MCSToken=" + Uri.EscapeDataString(mcsToken));
            request.Headers.Referrer = new Uri("http://127.0.0.1:5080/");
            return await browser.SendAsync(request);
        }

        /// <summary>Opens a new permit of the code from the home page's menu, as the clerk.</summary>
        private static async Task<string> newPermit(HttpClient clerk, int account, string menuText)
        {
            // The clerk enters for the account first, so the home page below is read in that
            // session.
            await enter(clerk, "CLERK1", account);
            string home = await (await clerk.GetAsync(baseUrl + "/ODOW_Default.aspx")).Content.ReadAsStringAsync();
            // Takes the menu item's postback argument from the rendered HTML, where the quotes are
            // encoded as &#39;; the captured group is everything up to the next '&'. If the menu
            // text is not found, the group is empty and an empty argument is posted.
            string argument = Regex.Match(home, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">" + Regex.Escape(menuText) + "<").Groups[1].Value;
            // Posting the menu's name as __EVENTTARGET with that argument replays a click on the
            // item.
            HttpResponseMessage chosen = await submit(clerk, baseUrl + "/ODOW_Default.aspx", home, new Dictionary<string, string>
            {
                { "__EVENTTARGET", "ctl00$ODOWMenu" }, { "__EVENTARGUMENT", argument }
            });
            // Choosing the item must redirect to the details page. The page is then fetched with a
            // GET, as the browser would do after the redirect.
            Assert.Equal("/Permit/PermitDetails.aspx", chosen.Headers.Location.ToString());
            return await (await clerk.GetAsync(pageUrl)).Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Posts the page's form as the browser would (its enabled fields, with the changes), e.g.
        /// with a button's name and text as a click on it.
        /// </summary>

        private static async Task<string> click(HttpClient browser, string html, string button, string text, Dictionary<string, string> changes = null)
        {
            // The caller's dictionary is used and changed in place, not copied, so it still holds
            // the button entry afterwards.
            Dictionary<string, string> fields = changes ?? new Dictionary<string, string>();
            // The button's name with its text is what tells the page which button was clicked.
            fields[Field + button] = text;
            HttpResponseMessage response = await submit(browser, pageUrl, html, fields);
            // A 302 comes back as "redirect:" plus the Location, so one string assertion covers
            // both a page and a redirect. Any other status is returned as the page body.
            return response.StatusCode == HttpStatusCode.Found ? "redirect:" + response.Headers.Location : await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Runs a query with an ACCOUNT_NBR parameter on a new connection and returns each row as
        /// an object array in column order. Tests therefore index the columns by their position in
        /// the SELECT.
        /// </summary>
        private static List<object[]> rows(string sql, int account)
        {
            List<object[]> found = new List<object[]>();
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("ACCOUNT_NBR", account);
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        found.Add(row);
                    }
                }
            }
            return found;
        }

        private static string date(DateTime value)
        {
            // Formats day first, as the page shows dates. The invariant culture keeps '/' as the
            // separator whatever the machine's culture.
            return value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        [Fact]
        public async Task NewPermitFromTheMenuIsStoredAndTheWizardMovesToLoadAndDimension()
        {
            using (HttpClient clerk = newBrowser())
            {
                // The Annual Oversize menu item creates the AN20 permit that the query below
                // selects.
                string html = await newPermit(clerk, 80001, "Annual Oversize");
                Assert.Equal("80001", value(html, "txtAccNo"));
                Assert.Equal("Eighty Thousand Haulage", value(html, "txtLegalName"));
                Assert.Equal(date(DateTime.Today), value(html, "txtStartDate"));
                // The default end date is one year less one day after today, e.g. 10/03/2026 gives
                // 09/03/2027.
                Assert.Equal(date(DateTime.Today.AddYears(1).AddDays(-1)), value(html, "txtEndDate"));
                Assert.Contains("<option selected=\"selected\" value=\"80001\">Dana Dispatcher</option>", html);
                // The count box's filter script keeps digits only.
                Assert.Contains("getElementById('ctl00_ContentPlaceHolder1_txtNoOfPmtReq'),ok=\"0123456789\";", html);

                // Requests three identical permits; the same 3 is expected later both as the
                // permit's identical-permit count and as the supplement's permit count.
                string confirm = await click(clerk, html, "ProceedBtn", "Proceed", new Dictionary<string, string> { { Field + "txtNoOfPmtReq", "3" } });
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_pnlConfirm\"", confirm);
                Assert.Contains("Eighty Thousand Haulage", confirm);
                // On the confirmation step the confirm panel replaces the main panel.
                Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolder1_MainPnl\"", confirm);

                // Confirm is clicked on the confirmation page's HTML, so the form posted is that
                // page's form.
                Assert.Equal("redirect:/LoadDimension/LoadDimensionDetails.aspx", await click(clerk, confirm, "btnProceedConfm", "Confirm"));
            }
            // Joins the permit to its supplement on the full six-part key and limits the result to
            // the AN20 permit of account 80001. The columns are read back by position below.
            List<object[]> permits = rows("SELECT P.PERMIT_EFF_DT, P.PERMIT_EXP_DT, P.NBR_OF_IDENTICAL_PERMIT, P.CONTACT_UID, P.MAILING_ADDR_UID, P.SRVC_LOCATION,"
                + " S.SUP_TYPE_IND, S.SUP_STAT_IND, S.PERMIT_CNT, S.PERMIT_DEF_SEQ_NBR, S.APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW P JOIN coo.MCS_PERMIT_ODOW_SUP S"
                + " ON S.ACCOUNT_NBR = P.ACCOUNT_NBR AND S.PERMIT_CD = P.PERMIT_CD AND S.PERMIT_CCYY = P.PERMIT_CCYY AND S.PERMIT_MM = P.PERMIT_MM"
                + " AND S.SEQ_NBR = P.SEQ_NBR AND S.SUP_NBR = P.SUP_NBR WHERE P.ACCOUNT_NBR = @ACCOUNT_NBR AND P.PERMIT_CD = 'AN20'", 80001);
            object[] permit = Assert.Single(permits);
            Assert.Equal(DateTime.Today, permit[0]);
            Assert.Equal(DateTime.Today.AddYears(1).AddDays(-1), permit[1]);
            Assert.Equal(3, permit[2]);
            // Contact 80001 is the one preselected in the dropdown.
            Assert.Equal(80001, permit[3]);
            Assert.Equal(80012, permit[4]);
            Assert.Equal("01", permit[5]);
            // The new supplement is stored with type NPT and state O. The application number is
            // generated, so it is only required to be positive.
            Assert.Equal("NPT", permit[6]);
            Assert.Equal("O", permit[7]);
            Assert.Equal(3, permit[8]);
            Assert.Equal(1, permit[9]);
            Assert.True((int)permit[10] > 0);
        }

        [Fact]
        public async Task AnnualOverweightConfirmedMovesToLoadAndDimension()
        {
            using (HttpClient clerk = newBrowser())
            {
                // Annual Overweight is saved as permit code AN21, and Proceed with the page's
                // defaults must pass validation.
                string html = await newPermit(clerk, 80001, "Annual Overweight");
                string confirm = await click(clerk, html, "ProceedBtn", "Proceed");
                Assert.Equal("redirect:/LoadDimension/LoadDimensionDetails.aspx", await click(clerk, confirm, "btnProceedConfm", "Confirm"));
            }
            Assert.Single(rows("SELECT 1 FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = 'AN21'", 80001));
        }

        [Fact]
        public async Task RenewalCopiesFromThePreviousPermit()
        {
            // Last day of the previous month, e.g. 31 March 2026 for any day in April 2026. The
            // renewal is expected to start the day after.
            DateTime previousExpiry = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1);
            using (HttpClient clerk = newBrowser())
            {
                // The function in the token names the renewal and the permit to renew. The
                // hand-off answers with a redirect to the details page.
                HttpResponseMessage entered = await handOff(clerk, "CLERK1", 80002, "RenewalPermit-P80002");
                Assert.Equal("/Permit/PermitDetails.aspx", entered.Headers.Location.ToString());
                string html = await (await clerk.GetAsync(pageUrl)).Content.ReadAsStringAsync();
                Assert.Equal("Renew Permit", value(html, "txtTransationType"));
                Assert.Equal("P80002", value(html, "txtPermitNo"));
                Assert.Equal(date(previousExpiry.AddDays(1)), value(html, "txtStartDate"));
                Assert.Contains("<option selected=\"selected\" value=\"80002\">Rene Renewer</option>", html);

                string confirm = await click(clerk, html, "ProceedBtn", "Proceed");
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_pnlConfirm\"", confirm);
                // After Confirm, a renewal goes to verification instead of load and dimension.
                Assert.Equal("redirect:/Permit/Verification.aspx", await click(clerk, confirm, "btnProceedConfm", "Confirm"));
            }
            List<object[]> renewals = rows("SELECT P.PERMIT_NBR, P.PERMIT_EFF_DT, P.PERMIT_EXP_DT, P.CONTACT_UID, P.MAILING_ADDR_UID, P.BILINGUAL_F, S.SUP_TYPE_IND, S.LD_UID"
                + " FROM coo.MCS_PERMIT_ODOW P JOIN coo.MCS_PERMIT_ODOW_SUP S ON S.ACCOUNT_NBR = P.ACCOUNT_NBR AND S.PERMIT_CD = P.PERMIT_CD"
                + " AND S.PERMIT_CCYY = P.PERMIT_CCYY AND S.PERMIT_MM = P.PERMIT_MM AND S.SEQ_NBR = P.SEQ_NBR AND S.SUP_NBR = P.SUP_NBR"
                + " WHERE P.ACCOUNT_NBR = @ACCOUNT_NBR AND S.SUP_TYPE_IND = 'RWC'", 80002);
            object[] renewal = Assert.Single(renewals);
            Assert.Equal("P80002", renewal[0]);
            Assert.Equal(previousExpiry.AddDays(1), renewal[1]);
            // The end date is the start plus one year less a day, e.g. a start of 1 Apr 2026 gives
            // 31 Mar 2027.
            Assert.Equal(previousExpiry.AddDays(1).AddYears(1).AddDays(-1), renewal[2]);
            Assert.Equal(80002, renewal[3]);
            Assert.Equal(80022, renewal[4]);
            Assert.Equal("Y", renewal[5]);
            // Index 6, the supplement type, is not asserted because the WHERE clause already fixes
            // it to RWC.
            Assert.Equal(80002, renewal[7]);
        }

        /// <summary>
        /// Each case makes one field invalid on top of an otherwise valid form. It must show its
        /// message, must not reach the confirm panel, and must leave nothing stored for account
        /// 80003.
        /// </summary>
        [Theory]
        [InlineData("ddlContactName", "0", "Contact is required.")]
        [InlineData("txtNoOfPmtReq", "", "No. of Permits Required is required.")]
        [InlineData("txtNoOfPmtReq", "11", "No. of Permits Required must be between 1 and 10.")]
        [InlineData("txtStartDate", "31/02/2026", "Start Date is not a valid date (dd/mm/yyyy).")]
        [InlineData("txtEndDate", "yesterday", "End Date cannot be in the past.")]
        [InlineData("chkFarmPlatedVeh", "on", "The farm plate number is required for a farm-plated vehicle.")]
        public async Task ProceedStopsOnInvalidDetails(string field, string entered, string message)
        {
            // InlineData only takes constants, so the "yesterday" marker is turned into
            // yesterday's date at run time.
            entered = entered == "yesterday" ? date(DateTime.Today.AddDays(-1)) : entered;
            using (HttpClient clerk = newBrowser())
            {
                string html = await newPermit(clerk, 80003, "Annual Oversize");
                // A valid contact is chosen so that only the field under test fails. The contact
                // case then overwrites it with 0.
                Dictionary<string, string> changes = new Dictionary<string, string> { { Field + "ddlContactName", "80031" } };
                changes[Field + field] = entered;
                string result = await click(clerk, html, "ProceedBtn", "Proceed", changes);
                // The response is decoded so that encoded characters in the rendered message
                // compare as plain text.
                Assert.Contains(message, WebUtility.HtmlDecode(result));
                Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolder1_pnlConfirm\"", result);
            }
            // Account 80003 is never confirmed by any test, so no permit rows may exist for it
            // after any case.
            Assert.Empty(rows("SELECT 1 FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @ACCOUNT_NBR", 80003));
        }

        [Fact]
        public async Task ChangedEndDateNeedsASupervisorOverride()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await newPermit(clerk, 80003, "Annual Oversize");
                // An end date six months out differs from the one-year default, and the page
                // accepts it only after a supervisor override.
                Dictionary<string, string> changes = new Dictionary<string, string>
                {
                    { Field + "ddlContactName", "80031" }, { Field + "txtEndDate", date(DateTime.Today.AddMonths(6)) }
                };
                string stopped = await click(clerk, html, "ProceedBtn", "Proceed", changes);
                Assert.Contains("A supervisor must enter a User ID to accept the End Date.", WebUtility.HtmlDecode(stopped));
                Assert.Contains("OverrideAuthenticator1_txtUserId", stopped);

                // The override control's fields and button are nested under OverrideAuthenticator1
                // and are posted from the stopped page.
                string refused = await click(clerk, stopped, "OverrideAuthenticator1$btnAuthenticate", "Override", new Dictionary<string, string>
                {
                    { Field + "OverrideAuthenticator1$txtUserId", "CLERK1" }, { Field + "OverrideAuthenticator1$txtPassword", "permit" }
                });
                Assert.Contains("The user is not a supervisor or the password is wrong.", refused);
                // The second attempt posts from the refused page, so that page's form state is the
                // one sent.
                string accepted = await click(clerk, refused, "OverrideAuthenticator1$btnAuthenticate", "Override", new Dictionary<string, string>
                {
                    { Field + "OverrideAuthenticator1$txtUserId", "SUPERVISOR1" }, { Field + "OverrideAuthenticator1$txtPassword", "permit" }
                });
                Assert.Contains("Override accepted.", accepted);

                // The changed end date is not sent again: the form posted from the accepted page
                // still holds it, and the confirmation shows it.
                string confirm = await click(clerk, accepted, "ProceedBtn", "Proceed");
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_pnlConfirm\"", confirm);
                Assert.Contains(date(DateTime.Today.AddMonths(6)), confirm);
            }
        }

        [Fact]
        public async Task CancelBacksOutTheSavedApplication()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await newPermit(clerk, 80004, "Annual Oversize");
                string confirm = await click(clerk, html, "ProceedBtn", "Proceed");
                Assert.Equal("redirect:/LoadDimension/LoadDimensionDetails.aspx", await click(clerk, confirm, "btnProceedConfm", "Confirm"));
                // Reads the generated application number from the first column of the first
                // supplement row of account 80004.
                int application = (int)rows("SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR", 80004)[0][0];

                // Fetching the details page again after Confirm shows the saved application by its
                // number.
                string saved = await (await clerk.GetAsync(pageUrl)).Content.ReadAsStringAsync();
                Assert.Equal(application.ToString(), value(saved, "txtApplicationNo"));
                // Cancelling the application redirects to the home page.
                Assert.Equal("redirect:/ODOW_Default.aspx", await click(clerk, saved, "btnCancel", "Cancel Application"));
            }
            // Both the supplement and the permit rows of the account must be gone.
            Assert.Empty(rows("SELECT 1 FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR", 80004));
            Assert.Empty(rows("SELECT 1 FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @ACCOUNT_NBR", 80004));
        }
    }
}
