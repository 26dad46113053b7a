/*
 * Checks the bridge-formula weight calculator by signing a clerk in, posting a spread in feet and
 * inches with an axle count, and reading the result back from the MaxWgTxt box. submit posts a
 * page's hidden fields plus the given pairs and demands a 200; CancelPaymentSearchTests also uses
 * it.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The bridge-formula weight calculator (LoadDimension/BridgeWegCal.aspx) of the running app.
    /// </summary>
    public class BridgeWegCalTests
    {
        private static readonly string url = HomeTests.baseUrl + "/LoadDimension/BridgeWegCal.aspx";

        /// <summary>Posts the page's form with its hidden fields and the given name/value pairs.</summary>
        internal static async Task<string> submit(HttpClient browser, string url, string html, params string[] nameValues)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // The pattern only matches hidden inputs written with type, name, id and value in that
            // order; values are HTML-decoded so view state posts back as it was issued.
            foreach (Match input in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[WebUtility.HtmlDecode(input.Groups[1].Value)] = WebUtility.HtmlDecode(input.Groups[2].Value);
            }
            // The pairs go name first, value second and override hidden fields of the same name;
            // an odd count throws on the missing value.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                fields[nameValues[i]] = nameValues[i + 1];
            }
            HttpResponseMessage response = await browser.PostAsync(url, new FormUrlEncodedContent(fields));
            string body = await response.Content.ReadAsStringAsync();
            // Any status other than 200 fails, with the page's body as the message.
            Assert.True(response.StatusCode == HttpStatusCode.OK, body);
            return body;
        }

        private static async Task<string> calculate(string feet, string inches, string axles)
        {
            // A fresh browser per calculation keeps no session between calls.
            using (HttpClient clerk = HomeTests.newBrowser())
            {
                await WebForm.enter(clerk, "CLERK1");
                string form = await (await clerk.GetAsync(url)).Content.ReadAsStringAsync();
                // The title check shows the calculator itself was served, not another page.
                Assert.Matches("<title>\\s*Bridge Formula Weight\\s*</title>", form);
                return await submit(clerk, url, form, "DisFtTxt", feet, "DisInTxt", inches, "AxleTxt", axles, "CalBtn", "Calculate");
            }
        }

        private static string weight(string html)
        {
            string box = Regex.Match(html, "<input[^>]* name=\"MaxWgTxt\"[^>]*>").Value;
            Assert.NotEqual("", box);
            // A box with no value attribute gives "", as for the blank inputs below.
            return Regex.Match(box, " value=\"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public async Task CalculatesTheBridgeFormulaWeightOfTheSpreadInFeetAndInches()
        {
            // 500 * (40.5 * 3 / 2 + 12 * 3 + 36)
            Assert.Equal("66375", weight(await calculate("40", "6", "3")));
            // 500 * (10 * 2 / 1 + 12 * 2 + 36), inches left blank
            Assert.Equal("40000", weight(await calculate("10", "", "2")));
        }

        [Fact]
        public async Task OneAxleOrNoFeetIsAnUnrealisticConfiguration()
        {
            // With one axle the N/(N-1) term of the formula would divide by zero, and a spread of
            // 0 feet is refused too; the box shows this text instead of a weight.
            Assert.Equal("Unrealistic Configuration", weight(await calculate("40", "6", "1")));
            Assert.Equal("Unrealistic Configuration", weight(await calculate("0", "6", "3")));
        }

        [Fact]
        public async Task MissingSpreadOrAxlesAreReportedAndNothingIsCalculated()
        {
            string html = await calculate("", "", "");
            Assert.Contains("Bridge Formula Weight is not calculated, the Axle Spread is not given as input.", html);
            Assert.Contains("Bridge Formula Weight is not calculated, the number of axles is not given as input.", html);
            Assert.Equal("", weight(html));
            // A 40 ft spread with zero axles gets its own message.
            Assert.Contains("the number of axles cannot be zero or negative.", await calculate("40", "0", "0"));
        }
    }
}
