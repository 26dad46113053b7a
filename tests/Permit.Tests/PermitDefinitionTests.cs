/*
 * Drives the permit definition wizard over HTTP. openFeesPage resets and inserts a pending permit
 * type directly in the database, signs in as a supervisor, follows the menu to the general step
 * and picks that type; each fact then reads the fee logic page and posts its form back through
 * post, which rebuilds the browser's fields from the returned HTML and overlays the test's
 * changes. Outcomes are checked through the response status, the page text, or database values
 * read with scalar. Every fact deletes and reinserts the same ZZ19 rows, so they share database
 * state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using Utility.Standard.Util;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The permit-type definition wizard (Permit/PermitDefinitionGeneral.aspx, then
    /// Permit/PermitDefinitionFeeLogic.aspx) over a permit type the test inserts (ZZ19, version
    /// 119001, pending), against the running app (PERMIT_BASE_URL) and its database (PERMIT_DB_CONNECTION).
    /// </summary>
    public class PermitDefinitionTests
    {
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        /// <summary>
        /// Used only for direct SQL; the app under test reads its own database settings.
        /// </summary>
        private static readonly string connectionString = Environment.GetEnvironmentVariable("PERMIT_DB_CONNECTION")
            ?? "Host=127.0.0.1;Port=5432;Database=permit;Username=permit;Password=permit";
        /// <summary>
        /// Invariant dd/MM/yyyy, the form the page's date boxes are posted in; the fifth of March
        /// becomes 05/03 followed by the year.
        /// </summary>
        private static readonly string today = DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        private static readonly string tomorrow = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

        [Fact]
        public async Task AFeeRowEnteredForAPermitTypeIsSavedWithTheCompletedDefinition()
        {
            HttpClient browser = await openFeesPage();
            string html = await browser.GetStringAsync(baseUrl + "/Permit/PermitDefinitionFeeLogic.aspx");
            // In the grid's control names ctl02 is the first data row, the one after the header.
            HttpResponseMessage done = await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html, new Dictionary<string, string>
            {
                { "FeesGrid$ctl02$ddlFeeOperation", "F" }, { "FeesGrid$ctl02$ddlCategory", "F" }, { "FeesGrid$ctl02$FeeTypeFixedDdl", "PMTFEE" },
                { "FeesGrid$ctl02$FeeEffDtTxt", tomorrow }, { "FeesGrid$ctl02$FeeAmtTxt", "125.50" }, { "btnDone", "Done" }
            });
            // Redirects are not followed, so a successful Done shows up as 302 Found instead of
            // the next page.
            Assert.Equal(HttpStatusCode.Found, done.StatusCode);
            // The type was inserted with status 'P'; Done is expected to move it to 'C'.
            Assert.Equal("C", scalar("SELECT TRANS_STATUS_IND FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'ZZ19' AND PERMIT_SEQ_NBR = 119001"));
            // The fee row is keyed by CURRENT_DATE + 1, the same day as the posted tomorrow value.
            Assert.Equal("PMTFEE F 125.50", scalar("SELECT FEE_TYPE || ' ' || FEE_OPERATION || ' ' || ADMIN_FEE FROM coo.CD_PERMIT_DEF_FEE "
                + "WHERE PERMIT_CD = 'ZZ19' AND PERMIT_SEQ_NBR = 119001 AND DEF_FEE_EFF_DT = CURRENT_DATE + 1"));
        }

        [Fact]
        public async Task FeeRowsAreCheckedBeforeTheDefinitionIsSaved()
        {
            HttpClient browser = await openFeesPage();
            string html = await browser.GetStringAsync(baseUrl + "/Permit/PermitDefinitionFeeLogic.aspx");
            // Delete Fee with no row chosen must only report the message.
            string deleted = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html,
                new Dictionary<string, string> { { "DeleteFeeImgBtn", "Delete Fee" } })).Content.ReadAsStringAsync();
            Assert.Contains("Select a Fee Type to delete.", deleted);
            // Naming the drop-down in __EVENTTARGET makes the page handle the post as that list's
            // change event, as its auto-postback script would.
            html = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html, new Dictionary<string, string>
            {
                { "FeesGrid$ctl02$FeeTypeFixedDdl", "PMTFEE" }, { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$FeesGrid$ctl02$FeeTypeFixedDdl" }
            })).Content.ReadAsStringAsync();
            // Each Add Fee post is built from the previous response, so the rows added so far
            // carry over; three adds give rows ctl02 to ctl05, which the later post fills.
            for (int i = 0; i < 3; i++)
            {
                html = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html,
                    new Dictionary<string, string> { { "AddFeeImgBtn", "Add Fee" } })).Content.ReadAsStringAsync();
            }
            // Picking PMTFEE is expected to fill row 1's GL code box; the pattern needs the value
            // attribute before the name.
            Assert.Matches("value=\"4100-010\"[^>]* name=\"[^\"]*FeesGrid\\$ctl02\\$GLCodeTxt\"", html);
            html = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html, new Dictionary<string, string>
            {
                { "FeesGrid$ctl04$ddlFeeOperation", "D" }, { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$FeesGrid$ctl04$ddlFeeOperation" }
            })).Content.ReadAsStringAsync();
            // Decoded so messages holding entity-encoded characters match the plain text asserted
            // below.
            string checkedPage = WebUtility.HtmlDecode(await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html, new Dictionary<string, string>
            {
                // Row 1: a fee effective today that the permit type did not have; row 2: no amount and
                // an expiry before the effective date; row 3: fee logic that is no expression; row 4:
                // row 1's fee type again.
                { "FeesGrid$ctl02$FeeTypeFixedDdl", "PMTFEE" }, { "FeesGrid$ctl02$FeeEffDtTxt", today }, { "FeesGrid$ctl02$FeeAmtTxt", "10" },
                { "FeesGrid$ctl03$FeeTypeFixedDdl", "OVWFEE" }, { "FeesGrid$ctl03$FeeEffDtTxt", tomorrow }, { "FeesGrid$ctl03$FeeExpDtTxt", today },
                { "FeesGrid$ctl04$FeeTypeDynamicDdl", "KMFEE" }, { "FeesGrid$ctl04$FeeEffDtTxt", tomorrow }, { "FeesGrid$ctl04$FeeLogicTxt", "2 *" },
                { "FeesGrid$ctl05$FeeTypeFixedDdl", "PMTFEE" }, { "FeesGrid$ctl05$FeeEffDtTxt", tomorrow }, { "FeesGrid$ctl05$FeeAmtTxt", "10" },
                { "btnProceed", "Proceed" }
            })).Content.ReadAsStringAsync());
            Assert.Contains("Fee: Row 1: Effective Date must be after the current date.", checkedPage);
            Assert.Contains("Fee: Row 2: Expiry Date must be later than Effective Date.", checkedPage);
            Assert.Contains("Fee 2:  Fee Amount/Fee Logic required.", checkedPage);
            Assert.Contains("Fee row 3: the fee logic is not valid", checkedPage);
            Assert.Contains("The fee type PMTFEE is entered more than once.", checkedPage);
            // No fee row exists after the failed checks, so Proceed saved nothing.
            Assert.Equal("0", scalar("SELECT COUNT(*) FROM coo.CD_PERMIT_DEF_FEE WHERE PERMIT_CD = 'ZZ19'"));
        }

        [Fact]
        public async Task CancelBacksOutThePendingDefinition()
        {
            HttpClient browser = await openFeesPage();
            string html = await browser.GetStringAsync(baseUrl + "/Permit/PermitDefinitionFeeLogic.aspx");
            HttpResponseMessage cancelled = await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html,
                new Dictionary<string, string> { { "btnCancel", "Cancel" } });
            Assert.Equal(HttpStatusCode.Found, cancelled.StatusCode);
            // Cancel removes the pending type row itself, not only its fees.
            Assert.Equal("0", scalar("SELECT COUNT(*) FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'ZZ19'"));
        }

        [Fact]
        public async Task AnEditsDynamicCodeIsVerifiedByCompilingIt()
        {
            HttpClient browser = await openFeesPage();
            string html = await browser.GetStringAsync(baseUrl + "/Permit/PermitDefinitionFeeLogic.aspx");
            // Add Edit adds a row to the edits grid; the next post opens that row's dynamic code
            // editor through its link.
            html = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html,
                new Dictionary<string, string> { { "UCPermitEdits1$btnAdd", "Add Edit" } })).Content.ReadAsStringAsync();
            html = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html, new Dictionary<string, string>
            {
                { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$UCPermitEdits1$gvEdits$ctl02$lbtnDynamic" }
            })).Content.ReadAsStringAsync();
            // Both Verify posts start from the same editor page, so the valid case does not depend
            // on the invalid one.
            string invalid = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html, new Dictionary<string, string>
            {
                { "UCPermitDynamicRuleEdit$txtDynamicCode", "return 1 +;" }, { "btnVerifyDE", "Verify" }
            })).Content.ReadAsStringAsync();
            Assert.DoesNotContain("The dynamic code is valid.", invalid);
            Assert.Contains("Unexpected symbol", WebUtility.HtmlDecode(invalid));
            string valid = await (await post(browser, "/Permit/PermitDefinitionFeeLogic.aspx", html, new Dictionary<string, string>
            {
                { "UCPermitDynamicRuleEdit$txtDynamicCode", "return System.DateTime.Today.Year > 2000;" }, { "btnVerifyDE", "Verify" }
            })).Content.ReadAsStringAsync();
            Assert.Contains("The dynamic code is valid.", valid);
        }

        /// <summary>Inserts the pending permit type, signs in, opens the general step from the menu and picks the type there.</summary>
        private static async Task<HttpClient> openFeesPage()
        {
            // Fees are deleted before the type; the doubled apostrophe escapes a quote inside the
            // SQL string.
            scalar("DELETE FROM coo.CD_PERMIT_DEF_FEE WHERE PERMIT_CD = 'ZZ19'; DELETE FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'ZZ19';"
                + "INSERT INTO coo.CD_PERMIT_TYPE (PERMIT_CD, PERMIT_SEQ_NBR, BASE_JUR, PERMIT_NAME, PERMIT_NAME_F, EFF_DT, TRANS_STATUS_IND)"
                + " VALUES ('ZZ19', 119001, 'ON', 'Test Permit 119001', 'Permis d''essai 119001', CURRENT_DATE, 'P')");
            // Each call builds a new client with its own cookie container, so each fact has its
            // own signed-in session.
            HttpClient browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
            await WebForm.enter(browser, "SUPERVISOR1");
            string home = await browser.GetStringAsync(baseUrl + "/ODOW_Default.aspx");
            // The menu argument is taken from the rendered __doPostBack call, where quotes appear
            // as &#39;; it is decoded before being posted.
            string argument = Regex.Match(home, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">PERMIT DEFINITION<").Groups[1].Value;
            HttpResponseMessage menu = await post(browser, "/ODOW_Default.aspx", home, new Dictionary<string, string>
            {
                { "__EVENTTARGET", "ctl00$ODOWMenu" }, { "__EVENTARGUMENT", WebUtility.HtmlDecode(argument) }
            });
            // OriginalString keeps the Location as sent, which may be relative, so only its ending
            // is compared.
            Assert.EndsWith("/Permit/PermitDefinitionGeneral.aspx", menu.Headers.Location.OriginalString);
            string general = await browser.GetStringAsync(baseUrl + "/Permit/PermitDefinitionGeneral.aspx");
            string picked = await (await post(browser, "/Permit/PermitDefinitionGeneral.aspx", general, new Dictionary<string, string>
            {
                { "ddlPermitType", "ZZ19" }, { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$ddlPermitType" }
            })).Content.ReadAsStringAsync();
            // This text shows the pending type was loaded into the wizard.
            Assert.Contains("The permit definition is not complete yet", picked);
            return browser;
        }

        /// <summary>Posts the page's form back with its fields, the given ones (by the end of their names) changed.</summary>
        private static Task<HttpResponseMessage> post(HttpClient browser, string page, string html, Dictionary<string, string> changes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Collects hidden and text inputs plus checked checkboxes and radios, the way a
            // browser submits them; buttons are left out, so only a button named in changes counts
            // as clicked.
            foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
            {
                string type = Regex.Match(input.Value, " type=\"([^\"]*)\"").Groups[1].Value;
                if (type == "hidden" || type == "text" || ((type == "checkbox" || type == "radio") && input.Value.Contains("checked")))
                {
                    fields[WebUtility.HtmlDecode(Regex.Match(input.Value, " name=\"([^\"]*)\"").Groups[1].Value)] =
                        WebUtility.HtmlDecode(Regex.Match(input.Value, " value=\"([^\"]*)\"").Groups[1].Value);
                }
            }
            foreach (Match select in Regex.Matches(html, "<select [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // The option with selected="selected" (in that attribute order) wins; otherwise
                // the first option's value is used, the browser's default for a single-select
                // list.
                Match selected = Regex.Match(select.Groups[2].Value, "selected=\"selected\" value=\"([^\"]*)\"");
                fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(selected.Success ? selected.Groups[1].Value
                    : Regex.Match(select.Groups[2].Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (KeyValuePair<string, string> change in changes)
            {
                // Page-level keys starting with "__", such as __EVENTTARGET, keep their name; the
                // others get the content placeholder's prefix. Changes are applied last, so they
                // override parsed values.
                string name = change.Key.StartsWith("__") ? change.Key : "ctl00$ContentPlaceHolder1$" + change.Key;
                fields[name] = change.Value;
            }
            return browser.PostAsync(baseUrl + page, new FormUrlEncodedContent(fields));
        }

        private static string scalar(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // Invariant culture keeps numbers the same on any machine, e.g. a COUNT of zero
                // becomes "0".
                return Convert.ToString(command.ExecuteScalar(), CultureInfo.InvariantCulture);
            }
        }
    }
}
