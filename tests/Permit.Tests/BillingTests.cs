using System;
using System.Collections.Generic;
using System.IO;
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
    /// The Billing page of a permit application against the running app (PERMIT_BASE_URL) and its
    /// database: Fixtures/Billing.sql's accounts 70001-70003. Each test opens a new annual oversize
    /// permit (AN20) from the home page's menu, confirms its details and goes on to the Billing tab.
    /// </summary>
    public class BillingTests
    {
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        private static readonly string billingUrl = baseUrl + "/Billing/Billing.aspx";
        private const string Field = "ctl00$ContentPlaceHolder1$";

        static BillingTests()
        {
            string sql;
            using (Stream stream = typeof(BillingTests).Assembly.GetManifestResourceStream("Permit.Tests.Fixtures.Billing.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            execute(sql);
        }

        private static void execute(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static object scalar(string sql, int account)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("ACCOUNT_NBR", account);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// As the clerk: enters from the Enterprise app with the account, opens a new annual oversize
        /// permit of 3 identical permits from the menu, confirms it and opens the Billing tab.
        /// </summary>
        private static async Task<string> billingOfNewPermit(HttpClient clerk, int account)
        {
            string mcsToken = UrlCipher.encrypt("local-dev-url-key", "CLERK1|" + DateTime.UtcNow.Ticks + "|" + account);
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, baseUrl + "/ODOWEnterprise.aspx?MCSToken=" + Uri.EscapeDataString(mcsToken));
            request.Headers.Referrer = new Uri("http://127.0.0.1:5080/");
            await clerk.SendAsync(request);
            string home = await (await clerk.GetAsync(baseUrl + "/ODOW_Default.aspx")).Content.ReadAsStringAsync();
            string argument = Regex.Match(home, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">Annual Oversize<").Groups[1].Value;
            await submit(clerk, baseUrl + "/ODOW_Default.aspx", home, new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ODOWMenu" }, { "__EVENTARGUMENT", argument } });
            string detailsUrl = baseUrl + "/Permit/PermitDetails.aspx";
            string details = await (await clerk.GetAsync(detailsUrl)).Content.ReadAsStringAsync();
            string confirm = await (await submit(clerk, detailsUrl, details, new Dictionary<string, string>
            {
                { Field + "ProceedBtn", "Proceed" }, { Field + "txtNoOfPmtReq", "3" }
            })).Content.ReadAsStringAsync();
            HttpResponseMessage saved = await submit(clerk, detailsUrl, confirm, new Dictionary<string, string> { { Field + "btnProceedConfm", "Confirm" } });
            Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
            return await (await clerk.GetAsync(billingUrl)).Content.ReadAsStringAsync();
        }

        private static HttpClient newBrowser()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        }

        /// <summary>Posts the page's form as the browser would (its enabled fields, with the changes).</summary>
        private static async Task<HttpResponseMessage> submit(HttpClient browser, string url, string html, Dictionary<string, string> changes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input ([^>]*)>"))
            {
                string attributes = input.Groups[1].Value;
                string type = attribute(attributes, "type");
                string name = attribute(attributes, "name");
                if (name == null || type == "submit" || type == "file" || attributes.Contains("disabled=")
                    || ((type == "checkbox" || type == "radio") && !attributes.Contains("checked=")))
                {
                    continue;
                }
                fields[name] = attribute(attributes, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match selected = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                Match first = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\"");
                fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(selected.Success ? selected.Groups[1].Value : first.Groups[1].Value);
            }
            foreach (Match textArea in Regex.Matches(html, "<textarea name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                fields[WebUtility.HtmlDecode(textArea.Groups[1].Value)] = WebUtility.HtmlDecode(textArea.Groups[2].Value).TrimStart('\r', '\n');
            }
            foreach (KeyValuePair<string, string> change in changes)
            {
                fields[change.Key] = change.Value;
            }
            return await browser.PostAsync(url, new FormUrlEncodedContent(fields));
        }

        private static string attribute(string attributes, string name)
        {
            Match match = Regex.Match(attributes, "(?:^|\\s)" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        private static string value(string html, string id)
        {
            return attribute(Regex.Match(html, "<input [^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*>").Value.Substring(7), "value");
        }

        private static async Task<string> click(HttpClient browser, string html, string button, string text, Dictionary<string, string> changes = null)
        {
            Dictionary<string, string> fields = changes ?? new Dictionary<string, string>();
            fields[Field + button] = text;
            HttpResponseMessage response = await submit(browser, billingUrl, html, fields);
            return response.StatusCode == HttpStatusCode.Found ? "redirect:" + response.Headers.Location : await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task TheBillingPageShowsTheFeesOfThePermitDefinition()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await billingOfNewPermit(clerk, 70001);
                File.WriteAllText("/tmp/h7-billing.html", html);
                Assert.Contains("NPF", html);
                Assert.Equal("720.00", value(html, "TotalDueTxt"));
            }
        }
    }
}
