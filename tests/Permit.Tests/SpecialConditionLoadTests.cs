/*
 * Clears a block of condition ids, inserts three conditions straight into the database and logs in
 * as a supervisor. It then checks which conditions the pop-up lists, and that posting one ticked
 * condition answers with script that calls the opener and closes the window. Deleting ids 11000 to
 * 11999 first lets the inserts succeed again on a repeated run.
 */
using System;
using System.Collections.Generic;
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
    /// The pop-up that loads special conditions into the definition page that opened it
    /// (Permit/SpecialConditionLoad.aspx), over conditions the test inserts (ids 11001-11003), against
    /// the running app (PERMIT_BASE_URL) and its database (PERMIT_DB_CONNECTION).
    /// </summary>
    public class SpecialConditionLoadTests
    {
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        /// <summary>
        /// PERMIT_DB_CONNECTION overrides the local default connection string.
        /// </summary>
        private static readonly string connectionString = Environment.GetEnvironmentVariable("PERMIT_DB_CONNECTION")
            ?? "Host=127.0.0.1;Port=5432;Database=permit;Username=permit;Password=permit";

        [Fact]
        public async Task LoadableConditionsWithBothTextsAreListedAndThePickedOnesGoBackToTheOpener()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand("DELETE FROM coo.MCS_PERMIT_CONDITION WHERE CONDITION_ID BETWEEN 11000 AND 11999;"
                + "INSERT INTO coo.MCS_PERMIT_CONDITION (CONDITION_ID, EN_TEXT, FR_TEXT, LOAD_F) VALUES"
                + " (11001, 'Travel in daylight 11001', 'Circuler de jour 11001', 'Y'),"
                + " (11002, 'Escort required 11002', '', 'Y'),"
                + " (11003, 'No travel on holidays 11003', 'Aucun déplacement les jours fériés 11003', 'N')", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
            using (HttpClient browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }))
            {
                (await WebForm.enter(browser, "SUPERVISOR1")).EnsureSuccessStatusCode();

                string html = await browser.GetStringAsync(baseUrl + "/Permit/SpecialConditionLoad.aspx");
                Assert.Contains("Circuler de jour 11001", html);
                Assert.DoesNotContain("Escort required 11002", html);
                Assert.DoesNotContain("No travel on holidays 11003", html);

                // Finds the checkbox name in the grid row whose next cell is the 11001 English
                // text, so the row is picked by its text rather than by its position.
                string checkBox = Regex.Match(html, "name=\"(UCConditionLoad1\\$gvConditions\\$ctl\\d+\\$chkSelect)\"[^>]*>\\s*</td><td>Travel in daylight 11001<").Groups[1].Value;
                Dictionary<string, string> fields = new Dictionary<string, string> { { checkBox, "on" }, { "btnLoad", "Load" } };
                // Only hidden inputs, such as the view state, are copied. The ticked checkbox and
                // the Load button are the only other fields posted.
                foreach (Match input in Regex.Matches(html, "<input type=\"hidden\"[^>]*>"))
                {
                    fields[Regex.Match(input.Value, " name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(input.Value, " value=\"([^\"]*)\"").Groups[1].Value);
                }
                string loaded = await (await browser.PostAsync(baseUrl + "/Permit/SpecialConditionLoad.aspx", new FormUrlEncodedContent(fields))).Content.ReadAsStringAsync();
                // The answer to Load must be script that makes the opener reload its conditions
                // and then closes the pop-up.
                Assert.Contains("window.opener.loadConditions();window.close();", loaded);
            }
        }
    }
}
