/*
 * Drives the permit web app over HTTP the way a browser would: a client that keeps cookies and
 * does not follow redirects, a token encrypted like the Enterprise app's, and postbacks built from
 * the page's own hidden fields. A test first enters the app, which starts the session, then reads
 * or posts the pages in the order a user would click them, so the redirect status and Location of
 * each step can be checked. The helpers are internal and shared with the inquiry control tests.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Utility.Standard.Util;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// Entering the permit web app from the Enterprise app's link (ODOWEnterprise.aspx with an MCSToken),
    /// the home page's menu, the error page and the grid pager, against the running apps
    /// (PERMIT_BASE_URL, by default http://127.0.0.1:8080; ENTERPRISE_BASE_URL) and their database (db/setup.sh's rows).
    /// </summary>
    public class HomeTests
    {
        /// <summary>
        /// The trailing slash is trimmed because every path is appended with its own leading slash.
        /// </summary>
        internal static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        /// <summary>
        /// Tokens are encrypted with this key; the app must decrypt with the same one for any token
        /// to be accepted.
        /// </summary>
        private const string UrlKey = "local-dev-url-key";
        /// <summary>
        /// The trailing slash is part of the value because redirects back to the Enterprise app are
        /// compared with Location exactly.
        /// </summary>
        private static readonly string EnterpriseUrl = WebForm.EnterpriseUrl + "/";

        internal static HttpClient newBrowser()
        {
            // The cookie container carries the session cookie from the entry request to later
            // pages; redirects are not followed so each test sees the 302 and its Location itself.
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        }

        /// <summary>A token as the Enterprise app issues it for the user, issued minutesAgo minutes ago (for the tokens no link carries).</summary>
        internal static string token(string userId, int minutesAgo = 0)
        {
            // The plain text is the user id, a bar and the issue time in UTC ticks; a minutesAgo
            // of 60 backdates it by an hour, which the expired case relies on.
            return UrlCipher.encrypt(UrlKey, userId + "|" + DateTime.UtcNow.AddMinutes(-minutesAgo).Ticks);
        }

        /// <summary>Follows the Enterprise app's link, as a browser does (with the Enterprise page as referrer).</summary>
        internal static async Task<HttpResponseMessage> handOff(HttpClient browser, string mcsToken)
        {
            // The token is escaped so every character of it survives as a query value.
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, baseUrl + "/ODOWEnterprise.aspx?MCSToken=" + Uri.EscapeDataString(mcsToken));
            request.Headers.Referrer = new Uri(EnterpriseUrl);
            return await browser.SendAsync(request);
        }

        /// <summary>Posts the page's form back as a click on the control (its __doPostBack target and argument).</summary>
        internal static async Task<HttpResponseMessage> postBack(HttpClient browser, string url, string html, string target, string argument)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Only hidden inputs with attributes in the order type, name, id, value are picked up,
            // which is how the view state and event validation fields are rendered; their
            // HTML-encoded values are decoded here and the form content encodes them again.
            foreach (Match input in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[WebUtility.HtmlDecode(input.Groups[1].Value)] = WebUtility.HtmlDecode(input.Groups[2].Value);
            }
            // Set after the copy so they replace any hidden fields of the same name.
            fields["__EVENTTARGET"] = target;
            fields["__EVENTARGUMENT"] = argument;
            return await browser.PostAsync(url, new FormUrlEncodedContent(fields));
        }

        /// <summary>The postback argument of the home page's menu entry with the text.</summary>
        internal static string menuArgument(string html, string text)
        {
            // Quotes and the dollar in the rendered link are matched in their HTML and regex
            // escaped forms; the argument runs up to the next ampersand, and a missing entry gives
            // an empty string.
            return Regex.Match(html, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">" + Regex.Escape(text) + "<").Groups[1].Value;
        }

        [Fact]
        public async Task EnterpriseLinkReachesTheHomePageWithTheMenuOfTheUsersRole()
        {
            using (HttpClient clerk = newBrowser())
            {
                HttpResponseMessage entered = await WebForm.enter(clerk, "CLERK1");
                Assert.Equal(HttpStatusCode.OK, entered.StatusCode);
                // Entry answers 200 with a script that moves to the home page rather than with a
                // redirect.
                Assert.Contains("var url = 'ODOW_Default.aspx';", await entered.Content.ReadAsStringAsync());

                HttpResponseMessage home = await clerk.GetAsync(baseUrl + "/ODOW_Default.aspx");
                string html = await home.Content.ReadAsStringAsync();
                Assert.Equal(HttpStatusCode.OK, home.StatusCode);
                Assert.Contains(">Annual Oversize<", html);
                Assert.Contains(">Annual Overweight<", html);
                Assert.Contains(">Vehicle Configuration Evaluation<", html);
                Assert.Contains(">Project Load Chart<", html);
                // A clerk sees the annual and evaluation entries but not retired types; the
                // provider below gets a different set for its role.
                Assert.DoesNotContain("Annual Retired Type", html);
            }
            using (HttpClient provider = newBrowser())
            {
                await WebForm.enter(provider, "PROVIDER1");
                string url = baseUrl + "/ODOW_Default.aspx";
                string html = await (await provider.GetAsync(url)).Content.ReadAsStringAsync();
                Assert.Contains(">Annual Oversize<", html);
                Assert.Contains(">Single Trip General Loads<", html);
                Assert.DoesNotContain(">Annual Overweight<", html);
                Assert.DoesNotContain(">VCE<", html);

                // The provider chose no customer: its own account is in hand.
                await postBack(provider, url, html, "ctl00$ODOWMenu", menuArgument(html, "Annual Oversize"));
                string details = await (await provider.GetAsync(baseUrl + "/Permit/PermitDetails.aspx")).Content.ReadAsStringAsync();
                Assert.Equal("100001", WebForm.value(details, "txtAccNo"));
            }
        }

        [Theory]
        [InlineData("tampered")]
        [InlineData("expired")]
        [InlineData("unknown user")]
        public async Task InvalidTokenDoesNotReachTheHomePage(string kind)
        {
            // An expired token is an hour old, and an unknown user gets a well formed token for a
            // user id the app does not know.
            string mcsToken = kind == "expired" ? token("CLERK1", 60) : kind == "unknown user" ? token("NOBODY") : token("CLERK1");
            if (kind == "tampered")
            {
                // The character at index 10 is always changed, to B if it was A and to A
                // otherwise, so the token differs from the issued one in exactly one character.
                mcsToken = mcsToken.Substring(0, 10) + (mcsToken[10] == 'A' ? 'B' : 'A') + mcsToken.Substring(11);
            }
            using (HttpClient browser = newBrowser())
            {
                HttpResponseMessage entered = await handOff(browser, mcsToken);
                Assert.Equal(HttpStatusCode.Found, entered.StatusCode);
                Assert.Equal(EnterpriseUrl, entered.Headers.Location.ToString());

                // A rejected entry leaves no session, so the home page also sends the browser back
                // to the Enterprise app.
                HttpResponseMessage home = await browser.GetAsync(baseUrl + "/ODOW_Default.aspx");
                Assert.Equal(HttpStatusCode.Found, home.StatusCode);
                Assert.Equal(EnterpriseUrl, home.Headers.Location.ToString());
            }
        }

        [Fact]
        public async Task MenuEntriesLeadToTheirPages()
        {
            using (HttpClient clerk = newBrowser())
            {
                await WebForm.enter(clerk, "CLERK1");
                string url = baseUrl + "/ODOW_Default.aspx";
                string home = await (await clerk.GetAsync(url)).Content.ReadAsStringAsync();

                HttpResponseMessage permit = await postBack(clerk, url, home, "ctl00$ODOWMenu", menuArgument(home, "Annual Overweight"));
                Assert.Equal(HttpStatusCode.Found, permit.StatusCode);
                Assert.Equal("/Permit/PermitDetails.aspx", permit.Headers.Location.ToString());

                // This entry answers with a page whose script opens the calculator in a new
                // window; the test takes the first window.open URL and requests it directly.
                string calculatorOpened = await (await postBack(clerk, url, home, "ctl00$ODOWMenu", menuArgument(home, "BRIDGE WEIGHT CALCULATOR"))).Content.ReadAsStringAsync();
                HttpResponseMessage calculator = await clerk.GetAsync(Regex.Match(calculatorOpened, "window\\.open\\('([^']*)'").Groups[1].Value);
                Assert.Equal(HttpStatusCode.OK, calculator.StatusCode);
                Assert.Contains("id=\"CalBtn\"", await calculator.Content.ReadAsStringAsync());

                HttpResponseMessage homeAgain = await postBack(clerk, url, home, "ctl00$ODOWMenu", menuArgument(home, "HOME"));
                Assert.Equal("/ODOW_Default.aspx", homeAgain.Headers.Location.ToString());

                HttpResponseMessage signedOff = await postBack(clerk, url, home, "ctl00$ODOWMenu", menuArgument(home, "SIGN OFF"));
                Assert.Equal(EnterpriseUrl, signedOff.Headers.Location.ToString());
                // After sign off the session is gone, so the home page redirects again.
                Assert.Equal(HttpStatusCode.Found, (await clerk.GetAsync(url)).StatusCode);
            }
        }

        [Fact]
        public async Task FailingPageLandsOnTheErrorPageWithTheLoggedError()
        {
            using (HttpClient clerk = newBrowser())
            {
                // No customer chosen: Permit details has no account, and its Proceed fails.
                await WebForm.enter(clerk, "CLERK1");
                string url = baseUrl + "/ODOW_Default.aspx";
                string home = await (await clerk.GetAsync(url)).Content.ReadAsStringAsync();
                await postBack(clerk, url, home, "ctl00$ODOWMenu", menuArgument(home, "Annual Oversize"));
                string detailsUrl = baseUrl + "/Permit/PermitDetails.aspx";
                string details = await (await clerk.GetAsync(detailsUrl)).Content.ReadAsStringAsync();
                HttpResponseMessage failed = await WebForm.submit(clerk, detailsUrl, details, new Dictionary<string, string>
                {
                    { "ctl00$ContentPlaceHolder1$ProceedBtn", "Proceed" }, { "ctl00$ContentPlaceHolder1$txtNoOfPmtReq", "1" },
                    { "ctl00$ContentPlaceHolder1$CommentView1$txtComment", "Crane boom" }
                });
                // The unhandled failure is expected as a redirect to the error page, which the
                // same browser then loads.
                Assert.Equal(HttpStatusCode.Found, failed.StatusCode);
                Assert.Equal("/ErrorPage.aspx", failed.Headers.Location.ToString());

                string html = await (await clerk.GetAsync(baseUrl + "/ErrorPage.aspx")).Content.ReadAsStringAsync();
                // The page shows a numeric exception id, the exception type and a stack frame of
                // the failing page, and its back link points to that page.
                Assert.Matches("<span id=\"ExceptionIdlblView\">[0-9]+</span>", html);
                Assert.Contains("System.FormatException: ", html);
                Assert.Contains("at WebApp.Permit.PermitDetails.", html);
                Assert.Contains("/Permit/PermitDetails.aspx", Regex.Match(html, "<a id=\"BackLnkBtn\"[^>]*>").Value);
            }
        }

        [Fact]
        public async Task GridPagerMovesBetweenThePagesOfItsGrid()
        {
            using (HttpClient browser = newBrowser())
            {
                // The host page is expected to show 25 rows ten to a page, so three pages with
                // rows 21 to 25 on the last; Next on the last page stays there.
                string url = baseUrl + "/Test/GridPagerHost.aspx";
                string html = await (await browser.GetAsync(url)).Content.ReadAsStringAsync();
                assertPage(html, 1, 1, 10);

                html = await (await postBack(browser, url, html, "GridPager1$NextPage", "")).Content.ReadAsStringAsync();
                assertPage(html, 2, 11, 20);
                html = await (await postBack(browser, url, html, "GridPager1$LastPage", "")).Content.ReadAsStringAsync();
                assertPage(html, 3, 21, 25);
                html = await (await postBack(browser, url, html, "GridPager1$NextPage", "")).Content.ReadAsStringAsync();
                assertPage(html, 3, 21, 25);
                html = await (await postBack(browser, url, html, "GridPager1$PreviousPage", "")).Content.ReadAsStringAsync();
                assertPage(html, 2, 11, 20);
                html = await (await postBack(browser, url, html, "GridPager1$FirstPage", "")).Content.ReadAsStringAsync();
                assertPage(html, 1, 1, 10);
            }
        }

        /// <summary>
        /// Rows are compared as a list, so both the range and the order on the page count, e.g.
        /// page 3 must show exactly 21, 22, 23, 24 and 25.
        /// </summary>
        private static void assertPage(string html, int page, int firstRow, int lastRow)
        {
            Assert.Contains("<span id=\"GridPager1_CurrentPageLbl\">" + page + "</span>", html);
            Assert.Contains("<span id=\"GridPager1_TotalPagesLbl\">3</span>", html);
            List<string> rows = new List<string>();
            foreach (Match row in Regex.Matches(html, "<td>Row ([0-9]+)</td>"))
            {
                rows.Add(row.Groups[1].Value);
            }
            List<string> expected = new List<string>();
            for (int n = firstRow; n <= lastRow; n++)
            {
                expected.Add(n.ToString());
            }
            Assert.Equal(expected, rows);
        }
    }
}
