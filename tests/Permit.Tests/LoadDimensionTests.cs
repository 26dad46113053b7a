using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Utility.Standard.Util;
using Xunit;
using static Permit.Tests.WebForm;

namespace Permit.Tests
{
    /// <summary>
    /// The load and dimension page (the permit wizard's step after Permit details) against the running
    /// app: a new Annual Oversize (AN20, OPT-1) application of Fixtures/LoadDimension.sql's account 80101.
    /// </summary>
    public class LoadDimensionTests
    {
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        private static readonly string pageUrl = baseUrl + "/LoadDimension/LoadDimensionDetails.aspx";
        private const string Field = "ctl00$ContentPlaceHolder1$";

        static LoadDimensionTests()
        {
            using (StreamReader reader = new StreamReader(typeof(LoadDimensionTests).Assembly.GetManifestResourceStream("Permit.Tests.Fixtures.LoadDimension.sql")))
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(reader.ReadToEnd(), connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Opens a new Annual Oversize application from the home page's menu as the clerk, confirms its details and follows to this page.</summary>
        private static async Task<string> openForNewApplication(HttpClient clerk, string menu = "Annual Oversize")
        {
            await enter(clerk, "CLERK1", 80101);
            string home = await (await clerk.GetAsync(baseUrl + "/ODOW_Default.aspx")).Content.ReadAsStringAsync();
            string argument = Regex.Match(home, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">" + menu + "<").Groups[1].Value;
            await submit(clerk, baseUrl + "/ODOW_Default.aspx", home, new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ODOWMenu" }, { "__EVENTARGUMENT", argument } });
            string details = await (await clerk.GetAsync(baseUrl + "/Permit/PermitDetails.aspx")).Content.ReadAsStringAsync();
            Dictionary<string, string> entered = new Dictionary<string, string> { { Field + "ProceedBtn", "Proceed" }, { Field + "CommentView1$txtComment", "Crane boom" } };
            // The count of identical permits, where the type asks for one (a VCE does not).
            if (details.Contains(Field + "txtNoOfPmtReq"))
            {
                entered[Field + "txtNoOfPmtReq"] = "1";
            }
            string confirm = await (await submit(clerk, baseUrl + "/Permit/PermitDetails.aspx", details, entered)).Content.ReadAsStringAsync();
            HttpResponseMessage saved = await submit(clerk, baseUrl + "/Permit/PermitDetails.aspx", confirm, new Dictionary<string, string> { { Field + "btnProceedConfm", "Confirm" } });
            Assert.Equal("/LoadDimension/LoadDimensionDetails.aspx", saved.Headers.Location.ToString());
            return await (await clerk.GetAsync(pageUrl)).Content.ReadAsStringAsync();
        }

        private static async Task<string> click(HttpClient browser, string html, string button, string text, Dictionary<string, string> changes = null)
        {
            Dictionary<string, string> fields = changes ?? new Dictionary<string, string>();
            fields[Field + button] = text;
            HttpResponseMessage response = await submit(browser, pageUrl, html, fields);
            return response.StatusCode == HttpStatusCode.Found ? "redirect:" + response.Headers.Location : await response.Content.ReadAsStringAsync();
        }

        private static List<object[]> rows(string sql)
        {
            List<object[]> found = new List<object[]>();
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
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

        /// <summary>
        /// Opens the page for a new application, chooses how the load moves (which lists its load types)
        /// and proceeds with a single load of the type (2 items), its dimensions and two axles of 5500
        /// and 9100 kg, with the changes.
        /// </summary>
        private static async Task<string> proceed(HttpClient clerk, string description, string loadType, Dictionary<string, string> changes)
        {
            string html = await openForNewApplication(clerk);
            html = await (await submit(clerk, pageUrl, html, new Dictionary<string, string> { { "__EVENTTARGET", Field + "UCSingleLoadDetailsEdit$rbtnListLoadDescription" },
                { Field + "UCSingleLoadDetailsEdit$rbtnListLoadDescription", description } })).Content.ReadAsStringAsync();
            // The power unit's axle count and the axles are typed in: none of their boxes is read-only.
            Assert.DoesNotContain("readonly=\"ReadOnly\" name=\"ctl00$ContentPlaceHolder1$UCAxleDescriptionEdit1$", html);
            const string axles = Field + "UCAxleDescriptionEdit1$gvAxleDescription$ctl0";
            Dictionary<string, string> load = new Dictionary<string, string>
            {
                { Field + "UCSingleLoadDetailsEdit$ddlSLoadType", loadType }, { Field + "UCSingleLoadDetailsEdit$txtNoOfItems", "2" },
                { Field + "UCSingleDimensionDetailsEdit$txtSOverallLength", "20" }, { Field + "UCSingleDimensionDetailsEdit$txtSOverallWidth", "3.5" },
                { Field + "UCSingleDimensionDetailsEdit$txtSOverallHeight", "4" }, { Field + "UCSingleDimensionDetailsEdit$rbtnListGrossWeigth", "Y" },
                { Field + "UCAxleDescriptionEdit1$txtNoOfAxlesPowerUnit", "2" }, { axles + "2$txtNbrOfTires", "2" }, { axles + "2$txtReqWgtPerAxle", "5500" },
                { axles + "3$txtNbrOfTires", "4" }, { axles + "3$txtReqWgtPerAxle", "9100" }
            };
            foreach (KeyValuePair<string, string> change in changes)
            {
                load[Field + change.Key] = change.Value;
            }
            return await click(clerk, html, "btnProceed", "Proceed", load);
        }

        /// <summary>
        /// A Vehicle Configuration Evaluation (VC20, no load panel): its vehicle details, the one box the page shows
        /// (the script's load chart lists stay empty), are confirmed and stored, linked to no load chart rows (uid 0).
        /// </summary>
        [Fact]
        public async Task VehicleConfigurationEvaluationIsConfirmedAndStored()
        {
            using (HttpClient clerk = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }))
            {
                string html = await openForNewApplication(clerk, "Vehicle Configuration Evaluation");
                Assert.Empty(await choices(clerk, 1, "", "", "", ""));
                string confirm = await click(clerk, html, "btnProceed", "Proceed", new Dictionary<string, string> { { Field + "txtCarrierIdentification", "ACME 12" } });
                Assert.Contains("_lblConCarrierIdentification\">ACME 12<", confirm);
                Assert.StartsWith("redirect:/Permit/", await click(clerk, confirm, "btnConProceed", "Confirm"));
            }
            object[] load = Assert.Single(rows("SELECT L.CARRIERS_ID, L.LOAD_CHART_UID"
                + " FROM coo.MCS_PERMIT_ODOW_SUP S JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM L ON L.LD_UID = S.LD_UID WHERE S.ACCOUNT_NBR = 80101 AND S.PERMIT_CD = 'VC20'"));
            Assert.Equal(new object[] { "ACME 12", 0 }, load);
        }

        [Fact]
        public async Task SingleLoadIsConfirmedAndStoredWithItsAxles()
        {
            using (HttpClient clerk = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }))
            {
                string confirm = await proceed(clerk, "C", "GEN", new Dictionary<string, string>());
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_PnlConfirm\"", confirm);
                Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolder1_PnlMain\"", confirm);
                // The vehicle image of the axle set (VehicleImageUC): its drawing of the axles; none for the empty second set.
                Assert.Contains("flashvars.AxlesinGrid='||,2,5500,-1;,4,9100,-1';", confirm);
                Assert.Contains("<param name=\"flashvars\" value=\"VehicleImageUC1\" />", confirm);
                Assert.DoesNotContain("VehicleImageUC2", confirm);
                // On to the permit type's conditions when it has linked ones (other tests link some to AN20), else to verification.
                Assert.Contains(await click(clerk, confirm, "btnConProceed", "Confirm"), new[] { "redirect:/Permit/Verification.aspx", "redirect:/Permit/PermitConditions.aspx" });
            }
            object[] load = Assert.Single(rows("SELECT L.LD_DESC, L.GROSS_WEIGHT_HTA_F, L.OVER_ALL_WIDTH, V.LOAD_TYPE, V.LOAD_TYPE_QTY, L.GROUP_WEIGHT, V.NBR_OF_AXLE_PWR_UNIT, L.AXLE_UID"
                + " FROM coo.MCS_PERMIT_ODOW_SUP S JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM L ON L.LD_UID = S.LD_UID"
                + " JOIN coo.MCS_PERMIT_LOAD_CHART_VAL V ON V.LOAD_CHART_UID = L.LOAD_CHART_UID WHERE S.ACCOUNT_NBR = 80101 AND S.PERMIT_CD = 'AN20'"));
            // OPT-1 keeps the power unit's axle count with its load row (where the page reads it back).
            Assert.Equal(new object[] { "C", "Y", 3.5m, "GEN", 2, 14600m, 2 }, new[] { load[0], load[1], load[2], load[3], load[4], load[5], load[6] });
            List<object[]> axles = rows("SELECT AXLE_NBR, WEIGHT, NBR_OF_TIRES FROM coo.MCS_PERMIT_AXLE_WGT WHERE AXLE_UID = " + load[7] + " ORDER BY AXLE_NBR");
            Assert.Equal(new[] { "1 5500 2", "2 9100 4" }, axles.ConvertAll(a => string.Join(" ", a)));
        }

        /// <summary>An operated load needs its make; an "other" load type its description; a rear overhang at most 2 decimals.</summary>
        [Theory]
        [InlineData("O", "GEN", "UCSingleLoadDetailsEdit$txtMake", "", "Make is required.")]
        [InlineData("C", "OTR", "UCSingleLoadDetailsEdit$txtSOther", "", "Other is required.")]
        [InlineData("C", "GEN", "UCSingleDimensionDetailsEdit$txtSRearOverhang", "1.234", "Rear Overhang (m) is not valid.")]
        public async Task ProceedStopsOnAnInvalidLoad(string description, string loadType, string field, string entered, string message)
        {
            using (HttpClient clerk = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }))
            {
                string html = await proceed(clerk, description, loadType, new Dictionary<string, string> { { field, entered } });
                Assert.Contains(WebUtility.HtmlEncode(message), html);
                Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolder1_PnlConfirm\"", html);
            }
        }
    
        /// <summary>The page method the page's script (callWeb) asks for a list of the load chart (level 5: the chosen row).</summary>
        private static async Task<string[]> choices(HttpClient browser, int level, string category, string subCategory, string loadType, string equipType)
        {
            HttpResponseMessage answer = await browser.PostAsync(pageUrl + "/LoadChartChoices", new StringContent(JsonConvert.SerializeObject(
                new { level, category, subCategory, loadType, equipType }), Encoding.UTF8, "application/json"));
            return JObject.Parse(await answer.Content.ReadAsStringAsync())["d"].ToObject<string[]>();
        }

        /// <summary>What the page's script posts for the chosen chart row: the lists, the choices and the row's values.</summary>
        private static async Task<Dictionary<string, string>> chartChoice(HttpClient browser, string category, string subCategory, string loadType, string equipType)
        {
            string[] row = await choices(browser, 5, category, subCategory, loadType, equipType);
            return new Dictionary<string, string>
            {
                { Field + "hdfListofCategory", string.Join(";", await choices(browser, 1, "", "", "", "")) },
                { Field + "hdfListofSubCategory", string.Join(";", await choices(browser, 2, category, "", "", "")) },
                { Field + "hdfListofLoadTypes", string.Join(";", await choices(browser, 3, category, subCategory, "", "")) },
                { Field + "hdfListOfEquipTypes", string.Join(";", await choices(browser, 4, category, subCategory, loadType, "")) },
                { Field + "hdfLoadCategoryVal", category }, { Field + "hdfSubCategoryVal", subCategory }, { Field + "hdfLoadTypeVal", loadType },
                { Field + "hdfEquipTypeVal", equipType }, { Field + "ddlLoadType", loadType }, { Field + "ddlEquipmentType", equipType },
                { Field + "hdfFillableWidth", row[0] }, { Field + "hdfFillableHeight", row[1] }, { Field + "hdfFillableLength", row[2] },
                { Field + "txtOther", row[3] }, { Field + "hdfLoadId", row[4] }, { Field + "hfAuthMvtOfE", row[5] }, { Field + "hfAuthMvtOfF", row[6] }
            };
        }

        /// <summary>
        /// An annual load chart permit (AN24, OPT-2): a row of its chart with a rear overhang past its limit (rule set 10) is
        /// refused with the rule's message; within it, added (the choices as the page's script posts them), shown with its
        /// authorized movement, selected and updated, and, confirmed, stored with its allowed width.
        /// </summary>
        [Fact]
        public async Task LoadChartRowIsAddedUpdatedConfirmedAndStored()
        {
            using (HttpClient clerk = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }))
            {
                string html = await openForNewApplication(clerk, "Annual Load Chart");
                // The page's lists: the sub-categories of the chart's General category (the page method its script calls).
                Assert.Equal(new[] { "Loader" }, await choices(clerk, 2, "General", "", "", ""));
                Dictionary<string, string> add = await chartChoice(clerk, "General", "Loader", "Fixed Mass", "Dry");
                add[Field + "ddlLoadCategory"] = "General";
                foreach (KeyValuePair<string, string> field in new Dictionary<string, string>
                {
                    { "txtTwoLane", "3.5" }, { "txtMultiLane", "3.9" }, { "txtMaxHeight", "4.1" }, { "txtMaxLoadLength", "20" }, { "chkStdAnnual", "on" },
                    { "txtMake", "CAT" }, { "txtModelNo", "950" }, { "txtSerialNo", "S1" }, { "txtNoOfAxle", "2" }, { "txtNoOfAxleOfBoomDolly", "0" }
                })
                {
                    add[Field + field.Key] = field.Value;
                }
                add[Field + "txtRearOverhang"] = "4.5";
                Assert.Contains("The rear overhang may not exceed 4.0 m.", await click(clerk, html, "btnAddLoadDetails", "Add", new Dictionary<string, string>(add)));
                add[Field + "txtRearOverhang"] = "1.2";
                html = await click(clerk, html, "btnAddLoadDetails", "Add", add);
                Assert.Contains("<td>Loader</td>", html);
                Assert.Contains(">LOADERS OF A FIXED MASS</a>", html);
                // Select the row (its Authorized Movement Of link), then Update it with the script's values of the row.
                string select = Regex.Match(html, "__doPostBack\\(&#39;([^&]*lbtnAuthMvtOf)&#39;").Groups[1].Value;
                html = await (await submit(clerk, pageUrl, html, new Dictionary<string, string> { { "__EVENTTARGET", select } })).Content.ReadAsStringAsync();
                Dictionary<string, string> update = await chartChoice(clerk, "General", "Loader", "Fixed Mass", "Dry");
                update[Field + "txtTwoLane"] = "3.6";
                html = await click(clerk, html, "btnUpdateLoadDetails", "Update", update);
                Assert.DoesNotContain("is required", html);
                Assert.Contains(">LOADERS OF A FIXED MASS</a>", html);
                string confirm = await click(clerk, html, "btnProceed", "Proceed");
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_PnlConfirm\"", confirm);
                Assert.StartsWith("redirect:/Permit/", await click(clerk, confirm, "btnConProceed", "Confirm"));
            }
            object[] row = Assert.Single(rows("SELECT V.LOAD_SUB_CATEGORY, V.EQUIP_TYPE, V.ALLWD_WIDTH_TWO_LANE, V.WEIGHT_STD_ONLY, V.MAKE FROM coo.MCS_PERMIT_ODOW_SUP S"
                + " JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM L ON L.LD_UID = S.LD_UID JOIN coo.MCS_PERMIT_LOAD_CHART_VAL V ON V.LOAD_CHART_UID = L.LOAD_CHART_UID"
                + " WHERE S.ACCOUNT_NBR = 80101 AND S.PERMIT_CD = 'AN24'"));
            Assert.Equal(new object[] { "Loader", "Dry", 3.6m, "Y", "CAT" }, row);
        }

        /// <summary>What the page's script posts for a project load (OPT-3): the chart's choices, the category a radio (rdoProjCat) in place of the annual lists.</summary>
        private static async Task<Dictionary<string, string>> projectChoice(HttpClient browser)
        {
            Dictionary<string, string> choice = await chartChoice(browser, "Carry", "Project Load", "Transformer", "Trailer");
            choice.Remove(Field + "ddlLoadType");
            choice.Remove(Field + "ddlEquipmentType");
            choice["rdoProjCat"] = "Carry";
            return choice;
        }

        /// <summary>
        /// A project load chart permit (PR20, OPT-3): its category radios take the chart's categories; a load is added within
        /// the project limits (its rule sets), shown with its authorized movement, selected and updated, and, confirmed, stored.
        /// </summary>
        [Fact]
        public async Task ProjectLoadIsAddedUpdatedConfirmedAndStored()
        {
            using (HttpClient clerk = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }))
            {
                string html = await openForNewApplication(clerk, "Project Load Chart");
                Assert.Equal(new[] { "Tow", "Carry", "Operate" }, await choices(clerk, 1, "", "", "", ""));
                Dictionary<string, string> add = await projectChoice(clerk);
                foreach (KeyValuePair<string, string> field in new Dictionary<string, string>
                {
                    { "txtTwoLane", "4.2" }, { "txtMaxHeight", "4.5" }, { "txtMaxLoadLength", "30" }, { "txtRearOverhang", "2.5" }, { "chkStdAnnual", "on" },
                    { "txtMake", "ABB" }, { "txtModelNo", "T200" }, { "txtSerialNo", "S9" }, { "txtUnitNo", "U1" }, { "txtNoOfAxle", "3" }
                })
                {
                    add[Field + field.Key] = field.Value;
                }
                html = await click(clerk, html, "btnAddLoadDetails", "Add", add);
                Assert.Contains(">Transformer CARRIED ON A Trailer</a>", html);
                string select = Regex.Match(html, "__doPostBack\\(&#39;([^&]*lbtnAuthMvtOf)&#39;").Groups[1].Value;
                html = await (await submit(clerk, pageUrl, html, new Dictionary<string, string> { { "__EVENTTARGET", select } })).Content.ReadAsStringAsync();
                Dictionary<string, string> update = await projectChoice(clerk);
                update[Field + "txtTwoLane"] = "4.4";
                html = await click(clerk, html, "btnUpdateLoadDetails", "Update", update);
                Assert.DoesNotContain("is required", html);
                string confirm = await click(clerk, html, "btnProceed", "Proceed");
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_PnlConfirm\"", confirm);
                Assert.StartsWith("redirect:/Permit/", await click(clerk, confirm, "btnConProceed", "Confirm"));
            }
            object[] row = Assert.Single(rows("SELECT V.LOAD_CATEGORY, V.A_LOAD_TYPE, V.EQUIP_TYPE, V.ALLWD_WIDTH_TWO_LANE, V.ALLWD_HEIGHT, V.UNIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP S"
                + " JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM L ON L.LD_UID = S.LD_UID JOIN coo.MCS_PERMIT_LOAD_CHART_VAL V ON V.LOAD_CHART_UID = L.LOAD_CHART_UID"
                + " WHERE S.ACCOUNT_NBR = 80101 AND S.PERMIT_CD = 'PR20'"));
            Assert.Equal(new object[] { "Carry", "Transformer", "Trailer", 4.4m, 4.5m, "U1" }, row);
        }
    }
}
