/*
 * Signs a test's HTTP client into the permit app by way of the Enterprise app: its sign-in form,
 * an optional customer chosen through its customer inquiry and the grid's data post, then the home
 * page's permit link. The Enterprise session lives in its own client, disposed at the end. Only
 * the last request uses the caller's client, so the permit app's cookies land there. submit
 * rebuilds a form the way a browser would send it, and attribute and value read attributes out of
 * the scraped markup.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Permit.Tests
{
    /// <summary>
    /// Posting a WebForms page's form from the tests, as a browser would.
    /// </summary>
    internal static class WebForm
    {
        /// <summary>The running Enterprise app (ENTERPRISE_BASE_URL, by default http://127.0.0.1:5080).</summary>
        internal static readonly string EnterpriseUrl = (Environment.GetEnvironmentVariable("ENTERPRISE_BASE_URL") ?? "http://127.0.0.1:5080").TrimEnd('/');

        /// <summary>
        /// Enters the permit web app as a user does: signs in to the Enterprise app as the user (password permit),
        /// chooses the customer (account; none when 0) in its customer inquiry as the page and its grid's script post,
        /// and follows the home page's permit link with the permit browser. Returns the permit app's answer.
        /// </summary>
        internal static async Task<HttpResponseMessage> enter(HttpClient browser, string userId, int account = 0)
        {
            using (HttpClient enterprise = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }))
            {
                string signIn = await enterprise.GetStringAsync(EnterpriseUrl + "/");
                // The sign-in form is posted to its own action with the user and the fixed
                // password, and the answer is the home page.
                string home = await (await submit(enterprise, EnterpriseUrl + formAction(signIn), signIn, new Dictionary<string, string>
                {
                    { "userId", userId }, { "password", "permit" }
                })).Content.ReadAsStringAsync();
                if (account > 0)
                {
                    string search = await enterprise.GetStringAsync(EnterpriseUrl + link(home, "Customer inquiry"));
                    // PROCEED_BTN is sent as form_button_Name together with the account, which
                    // yields the grid page.
                    string grid = await (await submit(enterprise, EnterpriseUrl + formAction(search), search, new Dictionary<string, string>
                    {
                        { "AccountNo", account.ToString() }, { "form_button_Name", "PROCEED_BTN" }
                    })).Content.ReadAsStringAsync();
                    // The grid's data URL is taken from the page script's $.post call. The grid's
                    // own search request is rebuilt here: only AccountNo is set, with the first
                    // page of 10 rows.
                    string rows = await (await enterprise.PostAsync(EnterpriseUrl + Regex.Match(grid, "\\$\\.post\\('([^']*)'").Groups[1].Value, new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { "AccountNo", account.ToString() }, { "USDOT", "" }, { "BN", "" }, { "ParentRin", "" }, { "NscNumber", "" }, { "LegalName", "" },
                        { "ClientType", "" }, { "DbaName", "" }, { "HistCheck", "False" }, { "sEcho", "1" }, { "iDisplayStart", "0" }, { "iDisplayLength", "10" }
                    }))).Content.ReadAsStringAsync();
                    string open = Regex.Match(grid, "var open = '([^']*)'").Groups[1].Value;
                    // Finds the row array whose second item is the account, skips six more items
                    // and captures the ninth. For ["a","11101","1","2","3","4","5","6","X"], id is
                    // X.
                    string id = Regex.Match(rows, "\\[\"[^\"]*\",\"" + account + "\"(?:,\"[^\"]*\"){6},\"([^\"]*)\"\\]").Groups[1].Value;
                    // The open prefix plus the escaped id chooses the customer. Following the Home
                    // link then gives a home page carrying the permit link.
                    home = await (await enterprise.GetAsync(EnterpriseUrl + open + Uri.EscapeDataString(id))).Content.ReadAsStringAsync();
                    home = await enterprise.GetStringAsync(EnterpriseUrl + link(home, "Home"));
                }
                // The permit link's href is HTML-decoded, and the request is sent from the
                // caller's client with the Enterprise root as Referrer.
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, WebUtility.HtmlDecode(Regex.Match(home, "id=\"permitAppLink\" href=\"([^\"]*)\"").Groups[1].Value));
                request.Headers.Referrer = new Uri(EnterpriseUrl + "/");
                return await browser.SendAsync(request);
            }
        }

        private static string formAction(string html)
        {
            // Returns the first form's action, decoded, or empty when there is no form.
            return WebUtility.HtmlDecode(Regex.Match(html, "<form action=\"([^\"]*)\"").Groups[1].Value);
        }

        private static string link(string html, string text)
        {
            // Needs the exact markup <a href="...">text</a>, and returns empty when no link
            // matches.
            return WebUtility.HtmlDecode(Regex.Match(html, "<a href=\"([^\"]*)\">" + text + "</a>").Groups[1].Value);
        }

        /// <summary>Posts the page's form as the browser would (its enabled fields, with the changes).</summary>
        internal static async Task<HttpResponseMessage> submit(HttpClient browser, string url, string html, Dictionary<string, string> changes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input ([^>]*)>"))
            {
                string attributes = input.Groups[1].Value;
                string type = attribute(attributes, "type");
                string name = attribute(attributes, "name");
                // Skips what a browser would not send: unnamed, submit, file and disabled inputs,
                // and unchecked checkboxes and radios.
                if (name == null || type == "submit" || type == "file" || attributes.Contains("disabled=")
                    || ((type == "checkbox" || type == "radio") && !attributes.Contains("checked=")))
                {
                    continue;
                }
                // A checkbox with no value attribute is sent as "on".
                fields[name] = attribute(attributes, "value") ?? (type == "checkbox" ? "on" : "");
            }
            // The lazy match lets other attributes come before name.
            foreach (Match select in Regex.Matches(html, "<select [^>]*?name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match selected = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                Match first = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\"");
                // The selected option's value is used, or else the first option's.
                fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(selected.Success ? selected.Groups[1].Value : first.Groups[1].Value);
            }
            foreach (Match textArea in Regex.Matches(html, "<textarea name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                // Leading CR and LF are trimmed from a text area's content.
                fields[WebUtility.HtmlDecode(textArea.Groups[1].Value)] = WebUtility.HtmlDecode(textArea.Groups[2].Value).TrimStart('\r', '\n');
            }
            foreach (KeyValuePair<string, string> change in changes)
            {
                fields[change.Key] = change.Value;
            }
            return await browser.PostAsync(url, new FormUrlEncodedContent(fields));
        }

        internal static string attribute(string attributes, string name)
        {
            // The start or whitespace anchor stops "id" matching inside another attribute such as
            // "grid=".
            Match match = Regex.Match(attributes, "(?:^|\\s)" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        internal static string value(string html, string id)
        {
            // Finds the input by its rendered id. Substring(7) drops "<input " so that the first
            // attribute can match the ^ anchor. The input must exist, because an empty match is
            // shorter than 7 characters and makes Substring throw.
            return attribute(Regex.Match(html, "<input [^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*>").Value.Substring(7), "value");
        }
    }
}
