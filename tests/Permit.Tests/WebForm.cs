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
        /// <summary>Posts the page's form as the browser would (its enabled fields, with the changes).</summary>
        internal static async Task<HttpResponseMessage> submit(HttpClient browser, string url, string html, Dictionary<string, string> changes)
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

        internal static string attribute(string attributes, string name)
        {
            Match match = Regex.Match(attributes, "(?:^|\\s)" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        internal static string value(string html, string id)
        {
            return attribute(Regex.Match(html, "<input [^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*>").Value.Substring(7), "value");
        }
    }
}
