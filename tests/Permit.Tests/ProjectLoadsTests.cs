/*
 * Exercises the project loads grid through its test host page with plain HTTP posts. Each test
 * loads the page once, then adds or deletes rows by posting the form back with some fields
 * changed, and reads the grid out of the returned HTML. The cookie container keeps the session
 * across posts, and each post is built from the previous response's HTML, so that page's hidden
 * state goes back with it. The tests cover adding, deleting a ticked row, the width limit of the
 * rule set and the duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The project loads grid of the load and dimension page (UserControl/UCProjectLoadsDetails.ascx,
    /// placed on Test/ProjectLoadsHost.aspx) against the running app (PERMIT_BASE_URL), for the project
    /// load chart permit PR20 (db/data.sql: load types, rule sets 36-39).
    /// </summary>
    public class ProjectLoadsTests
    {
        /// <summary>
        /// The host page gets permit code PR20 and sequence 1 in the query string, and every GET
        /// and POST uses this same URL.
        /// </summary>
        private static readonly string pageUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/')
            + "/Test/ProjectLoadsHost.aspx?permitCd=PR20&seq=1";
        private const string Field = "UCProjectLoadsDetails1$";

        /// <summary>Posts the page's form as the browser would (its enabled fields, with the changes).</summary>
        private static async Task<string> post(HttpClient browser, string html, Dictionary<string, string> changes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Copies each input tag's name and value but leaves out submit buttons, image buttons
            // and checkboxes, which a browser sends only when clicked or ticked, as well as
            // disabled inputs. Only input tags are matched, so a dropdown's value is posted only
            // if the changes give it.
            foreach (Match input in Regex.Matches(html, "<input ([^>]*)>"))
            {
                string attributes = input.Groups[1].Value;
                string type = Regex.Match(attributes, "type=\"([^\"]*)\"").Groups[1].Value;
                Match name = Regex.Match(attributes, "name=\"([^\"]*)\"");
                if (name.Success && type != "submit" && type != "image" && type != "checkbox" && !attributes.Contains("disabled="))
                {
                    // A missing value attribute yields an empty string. HtmlDecode turns entities
                    // back into the characters the browser would send.
                    fields[name.Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(attributes, "value=\"([^\"]*)\"").Groups[1].Value);
                }
            }
            foreach (KeyValuePair<string, string> change in changes)
            {
                // The changes override copied fields or add new ones, such as the clicked button.
                fields[change.Key] = change.Value;
            }
            return await (await browser.PostAsync(pageUrl, new FormUrlEncodedContent(fields))).Content.ReadAsStringAsync();
        }

        private static Task<string> add(HttpClient browser, string html, string loadType, string vehicleType, string width)
        {
            // The add button's name with "Add" is the click. Length, height and the annual flag
            // stay fixed, so only load type, vehicle type and width vary between calls.
            return post(browser, html, new Dictionary<string, string>
            {
                { Field + "ddlPLoadType", loadType }, { Field + "txtPVehicleType", vehicleType }, { Field + "txtPWidth", width },
                { Field + "txtPLength", "30" }, { Field + "txtPHeight", "4.5" }, { Field + "chkStdAnnual", "on" },
                { Field + "btnAddLoadDetails", "Add" }
            });
        }

        private static MatchCollection vehicleTypes(string html)
        {
            // Captures the text of each vehicle-type label in the grid. The optional ctl segment
            // lets the pattern match client ids both with and without a row container part.
            return Regex.Matches(html, "id=\"UCProjectLoadsDetails1_grdPEditLoads_(?:ctl\\d+_)?lblPGVVehicleType_\\d+\">([^<]*)<");
        }

        [Fact]
        public async Task ProjectLoads_AddsALoadToTheGrid_AndDeletesTheTickedOne()
        {
            HttpClient browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            string html = await browser.GetStringAsync(pageUrl);

            html = await add(browser, html, "BRG", "Lowboy", "4.2");
            // The BRG load type is displayed as Bridge Beam.
            Assert.Equal("Lowboy", vehicleTypes(html)[0].Groups[1].Value);
            Assert.Contains(">Bridge Beam<", html);
            html = await add(browser, html, "TRF", "Float", "3.9");
            Assert.Equal(2, vehicleTypes(html).Count);

            // Name of the first row's delete checkbox, found by its id ending in chkDelete_0.
            // Posting "on" under that name ticks it.
            string checkbox = Regex.Match(html, "id=\"[^\"]*chkDelete_0\" type=\"checkbox\" name=\"([^\"]*)\"").Groups[1].Value;
            // An image button click is posted as its name with .x and .y coordinates.
            html = await post(browser, html, new Dictionary<string, string>
            {
                { checkbox, "on" }, { Field + "imgbtnDelLoadDetails.x", "1" }, { Field + "imgbtnDelLoadDetails.y", "1" }
            });
            // The ticked first row (Lowboy) is gone, and only Float remains.
            Assert.Equal("Float", Assert.Single(vehicleTypes(html).Cast<Match>()).Groups[1].Value);
        }

        [Fact]
        public async Task AddLoad_StoppedByTheWidthRuleSet_AndByALoadAlreadyInTheGrid()
        {
            HttpClient browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            string html = await browser.GetStringAsync(pageUrl);

            // A width of 5.5 exceeds the rule set's 5.0 m limit, so the grid stays empty.
            html = await add(browser, html, "BRG", "Lowboy", "5.5");
            Assert.Contains("The overall width may not exceed 5.0 m.", html);
            Assert.Empty(vehicleTypes(html));

            html = await add(browser, html, "BRG", "Lowboy", "4.2");
            // The same load type with the vehicle type in another case and a different width is
            // still rejected as a duplicate. The check therefore ignores case and width.
            html = await add(browser, html, "BRG", "LOWBOY", "4.0");
            Assert.Contains("A row with the same Load Type,Vehicle Type already exists.", html);
            Assert.Single(vehicleTypes(html));
        }
    }
}
