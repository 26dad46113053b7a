/*
 * Drives the IRP permit pages and the bond page end to end through the in-memory app, then reads
 * the database directly to check what each request stored. Each test seeds an account of its own
 * with NewClient or NewPermit, which take a fresh number from a sequence and delete any leftover
 * rows for it, so tests sharing the fixture do not see each other's data. SignedIn logs a client
 * in; Post replays a fetched page's inputs as a form with chosen fields replaced, which is how
 * buttons, dropdowns and hidden flags are simulated. Execute and Scalar bind the account number as
 * @CAN on a fresh Npgsql connection built from the app's own connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The IRP permit pages and the bond page, signed in, on rows each test inserts for an account of
    /// its own (needs the database of db/setup.sh).
    /// </summary>
    public class IRPPermitAndBondTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// One factory, and so one app host and configuration, is shared by every test in the
        /// class; the helpers also read its services for the URL key and the connection string.
        /// </summary>
        private readonly WebApplicationFactory<Program> factory;

        public IRPPermitAndBondTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task APermitOpensFromItsEncryptedLinkWithItsSupplementClientVehicleDocumentsAndComments()
        {
            // Each expected value traces to NewPermit's rows: supplement 7 renders as 007, EFF_DT
            // 2026-03-01 as 03/01/2026, and the stored ZIP M5V2T6 as M5V 2T6 inside the owner
            // address.
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");

            string page = await client.GetStringAsync(PermitLink(can));

            Assert.Contains("<h1>IRP permit</h1>", page);
            Assert.Contains("value=\"Prairie Freight " + can + "\"", page);
            Assert.Contains("id=\"SuppNo\" name=\"SuppNo\" readonly=\"readonly\" type=\"text\" value=\"007\"", page);
            Assert.Contains("id=\"EffDate\" name=\"EffDate\" readonly=\"readonly\" type=\"text\" value=\"03/01/2026\"", page);
            Assert.Contains("value=\"1FUJA6CK14LM94383\"", page);
            Assert.Contains("value=\"1 Main St, TORONTO , M5V 2T6, ON, TORONTO\"", page);
            Assert.Contains("TOWRCPT - Tow receipt", page);
            Assert.Contains("Truck broke down near Kenora", page);
        }

        [Fact]
        public async Task ProceedRecordsTheServiceTransactionWithItsFeesAndOwnerAddressesAndShowsTheTotalDue()
        {
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");

            // The entered ZIP "m5v 2t6" is expected back as M5V2T6 in the mailing row; the total
            // 25.00 is the seeded PMTFEE alone, because the waived ADMFEE counts as zero.
            string details = await Proceed(client, can, ("Addressess[1].AddrLine1", "PO Box 9"), ("Addressess[1].Zip", "m5v 2t6"));

            Assert.Contains("<h1>IRP permit details</h1>", details);
            // The transaction id comes from the database and is not known in advance, so it is
            // matched as any run of digits.
            Assert.Matches("Service transaction \\d+ was recorded; total due 25.00.", details);
            Assert.Equal("A", Scalar("SELECT TRANS_STATUS FROM dbo.MV_SRVC_TRANS WHERE ACCOUNT_NBR = @CAN", can));
            // The waived fee is recorded as zero and marked overridden.
            Assert.Equal("ADMFEE 0.00 Y, PMTFEE 25.00 N", Scalar("SELECT STRING_AGG(f.SRVC_TRANS_FEE_NM || ' ' || f.SRVC_FEE_AMT || ' ' || f.OVER_F, ', ' ORDER BY 1)"
                + " FROM dbo.MV_SRVC_TRANS_FEE f JOIN dbo.MV_SRVC_TRANS t ON t.SRVC_TRANS_ID = f.SRVC_TRANS_ID WHERE t.ACCOUNT_NBR = @CAN", can));
            // Only the mailing row (ADDR_TYPE M) is read, so this checks the posted Addressess[1]
            // fields and not the seeded physical row.
            Assert.Equal("M PO Box 9 M5V2T6 V", Scalar("SELECT ADDR_TYPE || ' ' || ADDR_LINE1 || ' ' || ZIP || ' ' || VALID_ADDRESS_IND FROM dbo.MCS_PMT_OWNER_ADDR WHERE ACCOUNT_NBR = @CAN AND ADDR_TYPE = 'M'", can));
        }

        [Fact]
        public async Task AddToCartRecordsTheServiceTransactionAndLeavesForTheHomePageWithTheMessage()
        {
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");

            // The same permit link that opens the page receives the button post; Post requires a
            // 200, so a redirect answer only passes because the factory's client follows redirects
            // by default and lands on Home.
            string home = await Post(client, PermitLink(can), await client.GetStringAsync(PermitLink(can)), ("form_button_Name", "btn_AddtoEnt"));

            Assert.Contains("<h1>Home</h1>", home);
            Assert.Matches("Service transaction \\d+ was added to the cart; total due 25.00.", home);
            Assert.Equal("A", Scalar("SELECT TRANS_STATUS FROM dbo.MV_SRVC_TRANS WHERE ACCOUNT_NBR = @CAN", can));
        }

        [Fact]
        public async Task CancelBacksOutTheSessionsServiceTransaction()
        {
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");
            string details = await Proceed(client, can);

            // Cancel is posted to the details link with the details page's inputs, so it acts on
            // the transaction the Proceed of this same client session recorded.
            string home = await Post(client, DetailsLink(can), details, ("form_button_Name", "btn_Cancel"));

            Assert.Contains("<h1>Home</h1>", home);
            Assert.Equal("B", Scalar("SELECT TRANS_STATUS FROM dbo.MV_SRVC_TRANS WHERE ACCOUNT_NBR = @CAN", can));
            // Backing out removes the fee rows as well as setting the status to B; Proceed had
            // written two of them.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM dbo.MV_SRVC_TRANS_FEE f JOIN dbo.MV_SRVC_TRANS t ON t.SRVC_TRANS_ID = f.SRVC_TRANS_ID WHERE t.ACCOUNT_NBR = @CAN", can));
        }

        [Fact]
        public async Task CancelWithoutATransactionInTheSessionShowsTheErrorOnThePermitPage()
        {
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");

            // No Proceed ran on this client, so the message names transaction 0, and the answer is
            // the permit page, not Home.
            string page = await Post(client, DetailsLink(can), await client.GetStringAsync(PermitLink(can)), ("form_button_Name", "btn_Cancel"));

            Assert.Contains("<h1>IRP permit</h1>", page);
            Assert.Contains("There is no active service transaction 0 to back out.", page);
        }

        [Fact]
        public async Task CancelPaymentShowsThePermitOfTheSessionInThePaymentCancelFunction()
        {
            int can = NewPermit();
            // Signed in as cashier1 rather than clerk1; the page is expected to show the permit of
            // this account under the Cancel_permit_payment function.
            HttpClient client = await SignedIn("cashier1");

            string page = await Post(client, PermitLink(can), await client.GetStringAsync(PermitLink(can)), ("form_button_Name", "btn_CancelPayment"));

            Assert.Contains("<span id=\"irpFunction\">Cancel_permit_payment</span>", page);
            Assert.Contains("value=\"Prairie Freight " + can + "\"", page);
        }

        [Fact]
        public async Task BackRestoresTheWaivedFeesToTheTotalDue()
        {
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");
            string details = await Proceed(client, can);

            string page = await Post(client, DetailsLink(can), details, ("form_button_Name", "btn_Back"));

            // Back after Proceed shows 35.00, the 25.00 fee plus the 10.00 fee that Proceed had
            // recorded as waived at zero.
            Assert.Contains("id=\"totalAmtDue\">35.00", page);
        }

        [Fact]
        public async Task TheVinOverrideWritesItsActivityRow()
        {
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");
            string details = await Proceed(client, can);

            // Only the hidden hfVINValidated input is changed to O; every other input, including
            // the page's own form_button_Name, is posted as the details page rendered it.
            string page = await Post(client, DetailsLink(can), details, ("hfVINValidated", "O"));

            Assert.Contains("The VIN was overridden.", page);
            Assert.Contains("id=\"vinOverridden\"", page);
            // The user id is expected upper-cased (clerk1 becomes CLERK1) and ACTIVITY_YR is the
            // current year, not the permit year 2026.
            Assert.Equal("P CLERK1 VIN OVERRIDE 7 TBT TB0001 " + DateTime.Today.Year, Scalar("SELECT APP_TYPE || ' ' || USER_ID || ' ' || ACTIVITY || ' ' || SUP_NBR || ' ' || PERMIT_TYPE || ' ' || PERMIT_NBR || ' ' || ACTIVITY_YR"
                + " FROM dbo.MV_ACTIVITY_LOG WHERE ACCOUNT_NBR = @CAN", can));
        }

        [Fact]
        public async Task ChangingTheBodyTypeShowsItsDescriptionAndCancelThenBacksOutTheTransaction()
        {
            int can = NewPermit();
            HttpClient client = await SignedIn("clerk1");
            string details = await Proceed(client, can);

            // A dropdown change is simulated by rewriting the empty hidden Form_Dropdown_Name
            // input to BodyType in the HTML before Post reads it; if the rendered attributes
            // differ, Replace changes nothing and the post carries an empty dropdown name.
            string page = await Post(client, DetailsLink(can), details.Replace("name=\"Form_Dropdown_Name\" type=\"hidden\" value=\"\"", "name=\"Form_Dropdown_Name\" type=\"hidden\" value=\"BodyType\""), ("BodyType", "TR"));
            Assert.Contains("<span id=\"bodyStyle\">Tractor</span>", page);

            // Cancel from the page re-rendered after the dropdown change still backs out the
            // transaction Proceed recorded.
            Assert.Contains("<h1>Home</h1>", await Post(client, DetailsLink(can), page, ("form_button_Name", "btn_Cancel")));
            Assert.Equal("B", Scalar("SELECT TRANS_STATUS FROM dbo.MV_SRVC_TRANS WHERE ACCOUNT_NBR = @CAN", can));
        }

        [Fact]
        public async Task TheBondPageShowsTheCustomerAndProceedStoresTheBond()
        {
            int can = NewClient();
            HttpClient client = await SignedIn("supervisor1");
            // Only a customer is seeded here, no permit; the account is passed as a plain
            // AccountNo query value, not an encrypted id.
            string page = await client.GetStringAsync("/BondMgmt/ProcessRequest/BondDetail?AccountNo=" + can);
            Assert.Contains("<h1>Bond</h1>", page);
            Assert.Contains("value=\"Prairie Freight " + can + "\"", page);
            Assert.Contains("<option value=\"SRT\">SRT - Surety</option>", page);

            // BondType is a select on the page and Post copies only input elements, so every
            // select value has to be given here; this page's button value is Proceed, not
            // btn_Proceed.
            string saved = await Post(client, "/BondMgmt/ProcessRequest/BondDetail", page, ("LicenseType", "IRP"), ("BondType", "SRT"), ("BondStatus", "A"),
                ("BondAmount", "10000"), ("BondEffDate", "01/15/2026"), ("BondNbr", "SB-77"), ("BankName", "First Bank"), ("form_button_Name", "Proceed"));

            // The expected row shows the conversions: 10000 stored as 10000.00, 01/15/2026 as
            // 2026-01-15, and the user upper-cased to SUPERVISOR1.
            Assert.Matches("Bond \\d+ was saved.", saved);
            // A new status without a status date is dated today.
            Assert.Equal("IRP SRT A 10000.00 2026-01-15 SB-77 First Bank SUPERVISOR1 " + DateTime.Today.ToString("yyyy-MM-dd"),
                Scalar("SELECT LICENSE_TYPE || ' ' || BOND_TYPE || ' ' || BOND_STATUS || ' ' || BOND_AMT || ' ' || BOND_EFF_DT || ' ' || BOND_NBR || ' ' || BANK_NAME || ' ' || LAST_UPD_USERID || ' ' || BOND_STATUS_DT"
                    + " FROM dbo.MCS_BOND WHERE ACCOUNT_NBR = @CAN", can));
            // Opened again, the page shows the stored bond.
            string again = await client.GetStringAsync("/BondMgmt/ProcessRequest/BondDetail");
            // The second GET carries no AccountNo, yet the stored bond must come back, with the
            // date turned from 2026-01-15 back into 01/15/2026.
            Assert.Contains("id=\"BondEffDate\" name=\"BondEffDate\" type=\"text\" value=\"01/15/2026\"", again);
            Assert.Contains("id=\"BondNbr\" name=\"BondNbr\" type=\"text\" value=\"SB-77\"", again);
        }

        [Fact]
        public async Task ABondWithoutItsRequiredFieldsOrWithABadDateIsNotStored()
        {
            int can = NewClient();
            HttpClient client = await SignedIn("supervisor1");
            string page = await client.GetStringAsync("/BondMgmt/ProcessRequest/BondDetail?AccountNo=" + can);

            // BondType is omitted and BondAmount keeps whatever the page's input held, while
            // 13/45/2026 has neither a valid month nor a valid day.
            string answer = await Post(client, "/BondMgmt/ProcessRequest/BondDetail", page, ("LicenseType", "IRP"), ("BondEffDate", "13/45/2026"), ("form_button_Name", "Proceed"));

            Assert.Contains("BondType is required.", answer);
            Assert.Contains("BondAmount is required.", answer);
            Assert.Contains("BondEffDate must be a date (MM/dd/yyyy).", answer);
            // NewClient deleted any bond rows for this account, so a count of 0 proves the failed
            // post stored nothing.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM dbo.MCS_BOND WHERE ACCOUNT_NBR = @CAN", can));
        }

        /// <summary>
        /// Every test user shares the password permit; the login response is not checked, so a
        /// failed sign-in only shows up later as a missing heading. The client keeps the session
        /// cookie because factory clients handle cookies by default.
        /// </summary>
        private async Task<HttpClient> SignedIn(string userId)
        {
            HttpClient client = factory.CreateClient();
            await client.PostAsync("/Login/ProcessRequest/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["userId"] = userId, ["password"] = "permit" }));
            return client;
        }

        /// <summary>The link a permit grid gives: "PermitView~can#year#supplement#permitNo#type", encrypted.</summary>
        private string PermitLink(int can)
        {
            // This action both opens the permit page and receives its Proceed, AddToCart and
            // CancelPayment posts.
            return "/IRPPermit/ProcessRequest/IRPPermit_CheckRequirementsPermit?id=" + Encrypted(can);
        }

        private string DetailsLink(int can)
        {
            // Carries the same encrypted id; the details action receives Cancel, Back, the VIN
            // override and dropdown posts.
            return "/IRPPermit/ProcessRequest/IRPPermit_PermitDetails?id=" + Encrypted(can);
        }

        private string Encrypted(int can)
        {
            // The key is read from the app's own configuration, so the app can decrypt what the
            // test encrypts.
            string key = factory.Services.GetRequiredService<IConfiguration>()["UtilSettings:UrlEncryptionKey"];
            // For account 1234 the plain text is PermitView, the separator, then
            // 1234#2026#7#TB0001#TBT, matching the year, supplement, permit number and type
            // NewPermit inserts.
            return UrlCipher.encrypt(key, "PermitView" + Constants.CmndStrSep + can + "#2026#7#TB0001#TBT");
        }

        private async Task<string> Proceed(HttpClient client, int can, params (string, string)[] fields)
        {
            // The page is fetched fresh so the post carries its current inputs; btn_Proceed is
            // appended last, after any caller fields.
            string page = await client.GetStringAsync(PermitLink(can));
            return await Post(client, PermitLink(can), page, fields.Append(("form_button_Name", "btn_Proceed")).ToArray());
        }

        /// <summary>Posts the page's inputs as a browser would, with the given fields in place of the page's.</summary>
        private static async Task<string> Post(HttpClient client, string url, string page, params (string Name, string Value)[] fields)
        {
            // The pattern needs name before value in the same tag, so selects, textareas and
            // inputs written value-first are not posted unless passed as fields. A given field
            // drops every page input of that name, so duplicates are replaced as a group.
            List<KeyValuePair<string, string>> form = Regex.Matches(page, "<input[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"")
                .Select(m => new KeyValuePair<string, string>(WebUtility.HtmlDecode(m.Groups[1].Value), WebUtility.HtmlDecode(m.Groups[2].Value)))
                .Where(i => !fields.Any(f => f.Name == i.Key)).ToList();
            form.AddRange(fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value)));
            HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form));
            // Every helper post must answer 200; an error status fails the test here, before any
            // page text is checked.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>A customer of its own account number, "Prairie Freight &lt;can&gt;".</summary>
        private int NewClient()
        {
            // nextval hands out a number no earlier call got, so tests sharing the fixture never
            // collide; the 0 argument is bound but unused by this query.
            int can = int.Parse(Scalar("SELECT nextval('dbo.MCS_CAN_SEQ')", 0));
            // The deletes clear rows a previous run may have left for the same number before the
            // customer is inserted again.
            Execute("DELETE FROM dbo.MCS_CLIENT WHERE CAN = @CAN; DELETE FROM dbo.MCS_BUS_CLIENT WHERE CAN = @CAN; DELETE FROM dbo.MCS_BOND WHERE ACCOUNT_NBR = @CAN;"
                + " INSERT INTO dbo.MCS_CLIENT (CAN, TIN, USDOT_NBR) VALUES (@CAN, 123456789, 765432);"
                + " INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME, DBA_NAME) VALUES (@CAN, 'Prairie Freight ' || @CAN, 'Prairie');", can);
            return can;
        }

        /// <summary>
        /// A TBT permit TB0001 of 2026 in supplement 7 of fleet 1 for a vehicle (its id the account number), with its physical
        /// owner address, a 25.00 fee and a waived 10.00 one, a document and a comment.
        /// </summary>
        private int NewPermit()
        {
            // Builds on NewClient, so the customer row exists before the permit rows that refer to
            // its account number.
            int can = NewClient();
            // Fee rows are deleted before their transactions, children before parents; the ADMFEE
            // row is inserted with Y and PMTFEE with N, which the Proceed test expects back as
            // OVER_F.
            Execute("DELETE FROM dbo.MCS_IRP_PERMIT_SUPP WHERE ACCOUNT_NBR = @CAN; DELETE FROM dbo.MCS_IRP_PERMIT WHERE ACCOUNT_NBR = @CAN;"
                + " DELETE FROM dbo.IRP_FLEET_VEHICLE WHERE ACCOUNT_NBR = @CAN; DELETE FROM dbo.MCS_PMT_OWNER_ADDR WHERE ACCOUNT_NBR = @CAN;"
                + " DELETE FROM dbo.MCS_PMT_SUP_FEE WHERE ACCOUNT_NBR = @CAN; DELETE FROM dbo.MV_ACTIVITY_LOG WHERE ACCOUNT_NBR = @CAN;"
                + " DELETE FROM dbo.MV_SRVC_TRANS_FEE WHERE SRVC_TRANS_ID IN (SELECT SRVC_TRANS_ID FROM dbo.MV_SRVC_TRANS WHERE ACCOUNT_NBR = @CAN);"
                + " DELETE FROM dbo.MV_SRVC_TRANS WHERE ACCOUNT_NBR = @CAN;"
                + " INSERT INTO dbo.MCS_IRP_PERMIT_SUPP VALUES (@CAN, 2026, 1, 7, 2026);"
                + " INSERT INTO dbo.MCS_IRP_PERMIT (ACCOUNT_NBR, PERMIT_NBR, PERMIT_TYPE, PERMIT_YR, SUP_NBR, FLEET_NBR, FLEET_EXP_CCYY, INVOICE_NBR, DISABLED_VEH_ID, EFF_DT)"
                + "   VALUES (@CAN, 'TB0001', 'TBT', 2026, 7, 1, 2026, 5551, @CAN, DATE '2026-03-01');"
                + " INSERT INTO dbo.IRP_FLEET_VEHICLE VALUES (@CAN, 2026, @CAN, '1FUJA6CK14LM94383', '2019', 'FRHT', 'U42', 'PR1234', 'Prairie Freight');"
                + " INSERT INTO dbo.MCS_PMT_OWNER_ADDR (ACCOUNT_NBR, FL_EXP_CCYY, SUP_NBR, ADDR_TYPE, ADDR_LINE1, CITY, ZIP, JUR, COUNTY, COUNTRY, VALID_ADDRESS_IND)"
                + "   VALUES (@CAN, 2026, 7, 'P', '1 Main St', 'TORONTO', 'M5V2T6', 'ON', 'TORONTO', 'CAN', 'V');"
                + " INSERT INTO dbo.MCS_PMT_SUP_FEE VALUES (@CAN, 2026, 7, 'PMTFEE', 'N'), (@CAN, 2026, 7, 'ADMFEE', 'Y');"
                + " INSERT INTO dbo.MCS_COMMENTS (MODULE_CD, KEY_VALUE, KEY_TYPE, COMMENT_TYPE, COMMENT_TXT, LAST_UPD_TS, LAST_UPD_USERID)"
                + "   VALUES ('IRP', @CAN || '#1#7', 'CAN', 'TBT', 'Truck broke down near Kenora', CURRENT_TIMESTAMP, 'CLERK1');"
                + " INSERT INTO dbo.MCS_DOCUMENT_REL_IRP (ACCOUNT_NBR, FLEET_NBR, FLEET_EXP_CCYY, SUP_NBR, PERMIT_TYPE, DOC_TYPE, DOC_DESC)"
                + "   VALUES (@CAN, 1, 2026, 7, 'TBT', 'TOWRCPT', 'Tow receipt');", can);
            // The comment key is account#1#7, fleet 1 and supplement 7, and the account number
            // also serves as the vehicle id in both the permit and the fleet vehicle rows.
            return can;
        }

        private void Execute(string sql, int can)
        {
            using NpgsqlConnection connection = new NpgsqlConnection(factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("Enterprise"));
            // A new connection per call, disposed when the method ends; all statements in the text
            // run in this one command.
            connection.Open();
            using NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            command.Parameters.AddWithValue("CAN", can);
            command.ExecuteNonQuery();
        }

        private string Scalar(string sql, int can)
        {
            using NpgsqlConnection connection = new NpgsqlConnection(factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("Enterprise"));
            connection.Open();
            using NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            command.Parameters.AddWithValue("CAN", can);
            // The invariant culture keeps numbers like 10000.00 free of machine culture; a query
            // with no row yields an empty string, so an Equal assert then fails showing it.
            return Convert.ToString(command.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
