/*
 * Exercises customer maintenance through the web app as a signed-in clerk, with IdahoApp
 * reconfiguring the host as an Idaho base jurisdiction. Each test inserts its own rows under a
 * random TIN and customer number, posts form fields the way a browser would, and then reads the
 * rendered HTML, a JSON grid, or rows queried straight from the database. The client from SignedIn
 * keeps the session cookie, so steps that depend on earlier pages must run in the order the flow
 * takes: search, then details, then summary or consent. Posted rebuilds a form from a rendered
 * page when a test needs the fields the server filled in. Scalar and Execute open a new Npgsql
 * connection on every call, using the app's "Enterprise" connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>Customer maintenance, signed in, over the database of db/setup.sh with rows each test inserts.</summary>
    public class CustomerTests : IClassFixture<CustomerTests.IdahoApp>
    {
        /// <summary>
        /// The app as a US base jurisdiction (ID) runs the customer pages: CVIEW lookups, US physical
        /// addresses only, no permit tab (appsettings.json is set up for Ontario, see SelfRegistrationTests).
        /// </summary>
        public class IdahoApp : WebApplicationFactory<Program>
        {
            /// <summary>
            /// UseSetting overrides these keys for this host only: base jurisdiction ID, the
            /// physical jurisdictions a customer may have, and the permit application switched off.
            /// </summary>
            protected override void ConfigureWebHost(IWebHostBuilder builder)
            {
                builder.UseSetting("UtilSettings:BaseJuris", "ID")
                    .UseSetting("Constants:AllowedPhyscialJur", "AL,CA,ID,NY,TX,WA")
                    .UseSetting("Constants:IsPermitAppPresent", "N");
            }
        }

        private readonly WebApplicationFactory<Program> factory;

        /// <summary>
        /// xUnit hands every test in the class the same IdahoApp instance, so all of them share one
        /// host and its settings.
        /// </summary>
        public CustomerTests(IdahoApp factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task SearchFindsACustomerByNameAndRefusesItsTinForANewCustomer()
        {
            // A fresh TIN keeps the TIN checks clear of customers inserted by earlier runs.
            int tin = NewTin();
            int can = InsertCustomer(tin, "FINDME " + tin);
            HttpClient client = await SignedIn("clerk1");

            // A name search renders the insert grid, whose rows come from a separate endpoint
            // called below.
            string byName = await Page(client, "CustomerSearch", new() { ["LegalName"] = "FINDME " + tin, ["form_button_Name"] = "Proceed" });
            Assert.Contains("id=\"CustomerInsertGrid\"", byName);
            string list = await (await client.PostAsync("/Customer/getCustomerListForInsert", Form(new() { ["CustomerName"] = "FINDME " + tin }))).Content.ReadAsStringAsync();
            // The customer number appears as a quoted JSON string in the list.
            Assert.Contains("\"" + can + "\"", list);

            // Searching with a TIN already on file keeps the clerk on the search page and shows
            // the existing customer's number and status.
            string byTin = await Page(client, "CustomerSearch", new() { ["TIN"] = tin.ToString(), ["form_button_Name"] = "Proceed" });
            Assert.Contains("<h1>Customer search</h1>", byTin);
            Assert.Contains("TIN is already registered: {Account No.: " + can + ", Status: ACTIVE}", byTin);
        }

        [Fact]
        public async Task ANewClientIsCreatedAndReadBackUnderANumberTheNextApprovedSelfRegistrationDoesNotTake()
        {
            int tin = NewTin();
            HttpClient client = await SignedIn("clerk1");
            // The highest customer number in use is the last one the self-registration approval took.
            Execute("SELECT setval('dbo.MCS_CAN_SEQ', GREATEST((SELECT MAX(CAN) FROM dbo.MCS_CLIENT), (SELECT last_value FROM dbo.MCS_CAN_SEQ)))");

            // The client follows redirects, so RequestMessage.RequestUri is the final address; its
            // path shows that the search sent the clerk on to the details page.
            HttpResponseMessage search = await client.PostAsync("/Customer/ProcessRequest/CustomerSearch", Form(new() { ["TIN"] = tin.ToString(), ["form_button_Name"] = "Proceed" }));
            Assert.Equal("/Customer/ProcessRequest/CustomerDetails", search.RequestMessage.RequestUri.AbsolutePath);
            // The details form shows the TIN padded to nine digits; for example, 2345 becomes
            // 000002345.
            Assert.Contains("value=\"" + tin.ToString("000000000") + "\"", await search.Content.ReadAsStringAsync());

            // The same fields are posted twice: once to the details page, which validates them and
            // shows the summary, and once to the summary, which creates the customer.
            Dictionary<string, string> details = Details(tin, "NEW CARRIER " + tin);
            Assert.Contains("<h1>Customer summary</h1>", await Page(client, "CustomerDetails", details));
            string message = await Page(client, "CustomerDetailsSummary", details);

            // The number is read back by TIN because the page message is the thing under test.
            int can = Convert.ToInt32(Scalar("SELECT CAN FROM dbo.MCS_CLIENT WHERE TIN = @TIN", "TIN", tin));
            Assert.Contains("Customer No. " + can + " has been created.", message);
            Assert.Equal("NEW CARRIER " + tin, Scalar("SELECT BUS_NAME FROM dbo.MCS_BUS_CLIENT WHERE CAN = @CAN", "CAN", can));
            Assert.Equal("A", Scalar("SELECT CLIENT_STATUS FROM dbo.MCS_CLIENT WHERE CAN = @CAN", "CAN", can));
            // The address is stored as typed, with the city left in mixed case.
            Assert.Equal("1 MAIN ST|Boise|83702", Scalar("SELECT ADDR_LINE1 || '|' || CITY || '|' || ZIP FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @CAN AND ADDR_TYPE = 'P'", "CAN", can));
            // KEY_VALUE holds the customer number as text, so the parameter is passed as a string.
            Assert.Equal("first note", Scalar("SELECT COMMENT_TXT FROM dbo.MCS_COMMENTS WHERE KEY_VALUE = @CAN", "CAN", can.ToString()));
            // An approval then numbers its customer as McsSelfRegistrationCommandService does.
            Assert.NotEqual(can, Convert.ToInt32(Scalar("SELECT nextval('dbo.MCS_CAN_SEQ')")));
        }

        [Fact]
        public async Task ANewServiceProviderIsCreatedWithItsContactAndDocument()
        {
            int tin = NewTin();
            HttpClient client = await SignedIn("clerk1");
            // This GET puts the clerk in the new-service-provider flow; only the session state it
            // leaves matters, so its response is ignored.
            await client.GetAsync("/Customer/ProcessRequest/CustomerSearch?irpFunction=New%20Service%20Provider");
            string form = await (await client.PostAsync("/Customer/ProcessRequest/CustomerSearch", Form(new() { ["TIN"] = tin.ToString(), ["form_button_Name"] = "Proceed" }))).Content.ReadAsStringAsync();
            // The service-provider form offers contact fields that the customer form does not.
            Assert.Contains("name=\"ContactList[0].Name\"", form);

            Dictionary<string, string> details = Details(tin, "PROVIDER " + tin);
            details["ClientType"] = "S";
            details["ContactList[0].Name"] = "PAT CONTACT";
            details["ContactList[0].PhoneNo"] = "208-555-0100";
            details["Document.ServiceProviderAuthorization"] = "R";
            details["Document.SPADocNumber"] = "5001";
            Assert.Contains("<h1>Customer summary</h1>", await Page(client, "CustomerDetails", details));
            string message = await Page(client, "CustomerDetailsSummary", details);

            int can = Convert.ToInt32(Scalar("SELECT CAN FROM dbo.MCS_CLIENT WHERE TIN = @TIN", "TIN", tin));
            Assert.Contains("Service provider No. " + can + " has been created.", message);
            Assert.Equal("S", Scalar("SELECT CLIENT_TYPE FROM dbo.MCS_CLIENT WHERE CAN = @CAN", "CAN", can));
            // The phone is stored as digits only: 208-555-0100 becomes 2085550100.
            Assert.Equal("PAT CONTACT|2085550100", Scalar("SELECT CONTACT_NAME || '|' || BUS_PHONE FROM dbo.MCS_PERMIT_CONTACTS WHERE ACCOUNT_NBR = @CAN", "CAN", can));
            // The authorization document is stored as type SPAUT with the typed number and status
            // R.
            Assert.Equal("SPAUT|5001|R", Scalar("SELECT DOC_TYPE || '|' || DOC_REF_NBR || '|' || DOC_STAT_IND FROM dbo.MCS_DOCUMENT WHERE ACCOUNT_NBR = @CAN", "CAN", can));
        }

        [Fact]
        public async Task AnUpdateChangesTheAddress()
        {
            int tin = NewTin();
            int can = InsertCustomer(tin, "MOVING CO " + tin);
            HttpClient client = await SignedIn("clerk1");
            // The returned HTML is the update form, whose server-filled fields Posted reuses
            // below.
            string form = await OpenForUpdate(client, can);
            Assert.Contains("<h1>Customer details</h1>", form);
            Assert.Contains("value=\"MOVING CO " + tin + "\"", form);

            // Only the address fields are typed; Posted carries every other field over as
            // rendered.
            Dictionary<string, string> typed = new() { ["Addressess[0].AddrLine1"] = "9 NEW RD", ["Addressess[0].City"] = "Nampa", ["Addressess[0].Zip"] = "83651", ["form_button_Name"] = "Proceed" };
            string summary = await Page(client, "CustomerDetails", Posted(form, typed));
            Assert.Contains("<h1>Customer summary</h1>", summary);
            // The summary page is posted back with its own rendered fields to confirm the update.
            Assert.Contains("Customer No. " + can + " has been updated.", await Page(client, "CustomerDetailsSummary", Posted(summary, new() { ["form_button_Name"] = "Proceed" })));

            Assert.Equal("9 NEW RD|Nampa|83651", Scalar("SELECT ADDR_LINE1 || '|' || CITY || '|' || ZIP FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @CAN AND ADDR_TYPE = 'P'", "CAN", can));
        }

        [Fact]
        public async Task TheInquiryFindsTheCustomerAndShowsItsProgramTabsAndEscrow()
        {
            int tin = NewTin();
            int can = InsertCustomer(tin, "INQUIRY CO " + tin);
            // These rows give the inquiry an IRP tab with a suspension, an IFTA tab with an
            // invoice balance, and escrow credits.
            Execute("INSERT INTO dbo.IRP_ACCOUNT (ACCOUNT_NBR, AC_STATUS_IND, AC_STAT_EFF_DT) VALUES (@CAN, 'S', DATE '2024-05-06')", "CAN", can);
            Execute("INSERT INTO dbo.IF_CLIENT (CAN, AC_STATUS_IND, AC_STAT_EFF_DT, PRV_IF_JUR_SUS) VALUES (@CAN, 'A', DATE '2023-01-02', 'N')", "CAN", can);
            Execute("INSERT INTO dbo.MCS_INVOICE (ACCOUNT_NO, PROGRAM_AREA, INVOICE_AMT_DUE_USD) VALUES (@CAN, 'IFTA', 12.5)", "CAN", can);
            // The two UIESCENT credits sum to 25.5 + 10 = 35.50 and the UIESCIRP credit is 7.00;
            // the third escrow column, with no rows, shows 0.00.
            Execute("INSERT INTO dbo.MV_CUST_CR_ESCROW (CAN, ESCROW_PAY_TYPE, CR_AMT_CUR) VALUES (@CAN, 'UIESCENT', 25.5), (@CAN, 'UIESCENT', 10), (@CAN, 'UIESCIRP', 7)", "CAN", can);
            HttpClient client = await SignedIn("clerk1");

            Assert.Contains("id=\"CustomerGrid\"", await Page(client, "CustomerInquirySearch", new() { ["AccountNo"] = can.ToString(), ["form_button_Name"] = "PROCEED_BTN" }));
            // The grid takes DataTables paging fields; every other criterion is sent empty.
            JsonElement grid = await Json(client, "/Customer/getCustListForEnq", new() { ["AccountNo"] = can.ToString(), ["USDOT"] = "", ["BN"] = "", ["ParentRin"] = "", ["NscNumber"] = "",
                ["LegalName"] = "", ["ClientType"] = "", ["DbaName"] = "", ["HistCheck"] = "False", ["iDisplayStart"] = "0", ["iDisplayLength"] = "10" });
            // In the first row, column 5 holds the name, column 7 the status, and column 8 the
            // encrypted id that opens the inquiry.
            JsonElement row = grid.GetProperty("aaData")[0];
            Assert.Equal("INQUIRY CO " + tin, row[5].GetString());
            Assert.Equal("A - ACTIVE", row[7].GetString());

            string inquiry = await (await client.GetAsync("/Customer/ProcessRequest/CustomerUpdate?id=" + row[8].GetString())).Content.ReadAsStringAsync();
            // Status S is shown as "S-SUSPENDED", and its date is formatted month/day/year.
            Assert.Contains("<tr><td>IRP</td><td>" + can + "</td><td>S-SUSPENDED</td><td>05/06/2024</td>", inquiry);
            // The IFTA tab shows the open invoice amount 12.5 as $12.50.
            Assert.Contains("<tr><td>IFTA</td><td>" + can + "</td><td>A - ACTIVE N - NONE</td><td>01/02/2023</td><td>$12.50</td></tr>", inquiry);
            Assert.Contains("<tr><td>35.50</td><td>7.00</td><td>0.00</td></tr>", inquiry);

            // A service provider has no program tabs.
            Execute("UPDATE dbo.MCS_CLIENT SET CLIENT_TYPE = 'S' WHERE CAN = @CAN", "CAN", can);
            // The same encrypted id is reused; the page reads the changed client type from the
            // database.
            Assert.DoesNotContain("id=\"programTabs\"", await (await client.GetAsync("/Customer/ProcessRequest/CustomerUpdate?id=" + row[8].GetString())).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TheInquirySearchNeedsACriterion()
        {
            HttpClient client = await SignedIn("clerk1");

            // The only field posted is the button.
            string page = await Page(client, "CustomerInquirySearch", new() { ["form_button_Name"] = "PROCEED_BTN" });

            Assert.Contains("Enter at least one search criterion.", page);
            Assert.DoesNotContain("id=\"CustomerGrid\"", page);
        }

        [Fact]
        public async Task APendingSelfRegistrationBlocksANewCustomerWithItsTin()
        {
            int tin = NewTin();
            // Status P marks the self-registration request as pending for this TIN.
            Execute("INSERT INTO dbo.MCS_SELF_REGISTRATION (TIN, STATUS_IND, REQUEST_TYPE) VALUES (@TIN, 'P', '1')", "TIN", tin);
            HttpClient client = await SignedIn("clerk1");

            string page = await Page(client, "CustomerSearch", new() { ["TIN"] = tin.ToString(), ["form_button_Name"] = "Proceed" });

            Assert.Contains("New Customer: a self-registration request for TIN " + tin + " is pending.", page);
        }

        [Fact]
        public async Task TheCviewLookupPrefillsTheGratisSearchAndAnOutOfServiceCarrierIsRefused()
        {
            HttpClient client = await SignedIn("clerk1");

            string refused = await Page(client, "CustomerSearch", new() { ["TIN"] = NewTin().ToString(), ["USDOTNo"] = "7654321", ["cviewCheck"] = "true", ["form_button_Name"] = "Proceed" });
            Assert.Contains("CVIEW: USDOT 7654321 is out of service.", refused);

            HttpResponseMessage found = await client.PostAsync("/Customer/ProcessRequest/CustomerSearch",
                Form(new() { ["TIN"] = NewTin().ToString(), ["USDOTNo"] = "1234567", ["cviewCheck"] = "true", ["form_button_Name"] = "Proceed" }));
            // A carrier found at CVIEW sends the clerk on to the details page, prefilled from the
            // lookup.
            Assert.Equal("/Customer/ProcessRequest/CustomerDetails", found.RequestMessage.RequestUri.AbsolutePath);
            string details = await found.Content.ReadAsStringAsync();
            Assert.Contains("value=\"CVIEW EXPRESS LLC\"", details);
            Assert.Contains("value=\"100 MAIN ST\"", details);

            // A plain GET of the gratis search shows the lookup's values, so they are kept for
            // this client between requests.
            string gratis = await client.GetStringAsync("/Customer/ProcessRequest/CustomerSearchGratis");
            Assert.Contains("id=\"LegalName\" name=\"LegalName\" type=\"text\" value=\"CVIEW EXPRESS LLC\"", gratis);
            // On the gratis form the USDOT number is padded to nine digits.
            Assert.Contains("id=\"USDOTNo\" name=\"USDOTNo\" type=\"text\" value=\"001234567\"", gratis);
        }

        [Fact]
        public async Task TheParentRinIsLookedUpAtIms()
        {
            HttpClient client = await SignedIn("clerk1");

            Assert.Contains("The registrant was merged into RIN 100000001.",
                await Page(client, "CustomerSearch", new() { ["ParentRin"] = "100000002", ["form_button_Name"] = "Proceed" }));
            Assert.Contains("ERR568 RIN 999 not found.", await Page(client, "CustomerSearch", new() { ["ParentRin"] = "999", ["form_button_Name"] = "Proceed" }));

            HttpResponseMessage found = await client.PostAsync("/Customer/ProcessRequest/CustomerSearch", Form(new() { ["ParentRin"] = "100000001", ["form_button_Name"] = "Proceed" }));
            string details = await found.Content.ReadAsStringAsync();
            Assert.Equal("/Customer/ProcessRequest/CustomerDetails", found.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("value=\"LCS HAULING INC\"", details);
            Assert.Contains("value=\"100000001\"", details);
        }

        [Fact]
        public async Task ANewCustomerAfterAParentRinSearchKeepsTheTypedNameAndHasNoParentRin()
        {
            int tin = NewTin();
            HttpClient client = await SignedIn("clerk1");
            // A parent RIN search first stores a registrant for this client; the steps after it
            // check that the registrant does not leak into a new customer.
            await Page(client, "CustomerSearch", new() { ["ParentRin"] = "100000001", ["form_button_Name"] = "Proceed" });

            // Reopening the search page with a GET starts a new search.
            await client.GetAsync("/Customer/ProcessRequest/CustomerSearch");
            string form = await Page(client, "CustomerSearch", new() { ["TIN"] = tin.ToString(), ["form_button_Name"] = "Proceed" });
            Assert.DoesNotContain("LCS HAULING INC", form);
            // The typed details are laid over the rendered form, so any value the server left in
            // it would be posted too.
            Dictionary<string, string> details = Posted(form, Details(tin, "TYPED CARRIER " + tin));
            await Page(client, "CustomerDetails", details);
            await Page(client, "CustomerDetailsSummary", details);

            // PARENT_RIN must be 0, not the RIN of the earlier search.
            Assert.Equal("TYPED CARRIER " + tin + "|0", Scalar("SELECT b.BUS_NAME || '|' || c.PARENT_RIN FROM dbo.MCS_CLIENT c JOIN dbo.MCS_BUS_CLIENT b ON b.CAN = c.CAN WHERE c.TIN = @TIN", "TIN", tin));
        }

        [Fact]
        public async Task TheDetailsFormRefusesMissingAndWrongValues()
        {
            HttpClient client = await NewClientForm();
            int tin = NewTin();

            // An empty legal name and an empty physical address line must each raise their own
            // required message.
            Dictionary<string, string> empty = Details(tin, "");
            empty["Addressess[0].AddrLine1"] = "";
            string missing = await Page(client, "CustomerDetails", empty);
            Assert.Contains("Legal Name is required.", missing);
            Assert.Contains("Physical Address is required.", missing);

            Dictionary<string, string> wrong = Details(tin, "WRONG CO");
            // A ten-digit TIN is beyond the allowed range of 1 to 999999999.
            wrong["TIN"] = "1234567890";
            wrong["SuretyBondExpiryDate"] = "01/01/2001";
            string refused = await Page(client, "CustomerDetails", wrong);
            Assert.Contains("<h1>Customer details</h1>", refused);
            Assert.Contains("TIN must be between 1 and 999999999.", refused);
            Assert.Contains("Surety Bond Expiry Date is in the past.", refused);

            Dictionary<string, string> foreign = Details(tin, "FOREIGN CO");
            // ON is not in the AllowedPhyscialJur list IdahoApp sets, so the physical address is
            // refused.
            foreign["Addressess[0].Jur"] = "ON";
            foreign["Addressess[0].Zip"] = "M5H1A1";
            // An empty e-mail id gives the no-address message.
            foreign["EmailID"] = "";
            string outside = await Page(client, "CustomerDetails", foreign);
            Assert.Contains("The physical address must be in an allowed jurisdiction.", outside);
            Assert.Contains("No e-mail address was given.", outside);
        }

        [Fact]
        public async Task AnAddressTheLookupRefusesIsOverriddenOnTheConsentFormAndLogged()
        {
            HttpClient client = await NewClientForm();
            int tin = NewTin();
            Dictionary<string, string> details = Details(tin, "OVERRIDE CO " + tin);
            // "12" is neither 5 nor 9 digits, so the address check refuses it, and the page adds "
            // [Physical Address]" to the message.
            details["Addressess[0].Zip"] = "12";
            string refused = await Page(client, "CustomerDetails", details);
            Assert.Contains("Postal/zip code 12 is not valid for ID. [Physical Address]", refused);
            // The page marks the refused physical address by setting HdnPhyAddValidate to E; the
            // override below needs that value posted back.
            Assert.Contains("id=\"HdnPhyAddValidate\" name=\"HdnPhyAddValidate\" type=\"hidden\" value=\"E\"", refused);

            // Counting before and after makes the check independent of log rows from earlier runs;
            // the user id is stored upper-cased.
            long logged = Convert.ToInt64(Scalar("SELECT COUNT(*) FROM dbo.MV_ACTIVITY_LOG WHERE ACTIVITY = 'OVERRIDE ADDRESS' AND USER_ID = 'CLERK1'"));
            details["HdnPhyAddValidate"] = "E";
            details["form_button_Name"] = "AddrOverride";
            // Posting AddrOverride with E opens the consent form and writes one OVERRIDE ADDRESS
            // log row.
            string consent = await Page(client, "CustomerDetails", details);
            Assert.Contains("<h1>Address consent</h1>", consent);
            Assert.Contains("The physical address was overridden.", consent);
            Assert.Equal(logged + 1, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM dbo.MV_ACTIVITY_LOG WHERE ACTIVITY = 'OVERRIDE ADDRESS' AND USER_ID = 'CLERK1'")));

            details["HdnPhyAddValidate"] = "O";
            details["form_button_Name"] = "Proceed";
            // Proceeding from the consent form with O saves the customer with the address as typed
            // and its valid-address indicator set to O.
            await Page(client, "ConsentForm", details);
            Assert.Equal("O|12", Scalar("SELECT A.VALID_ADDRESS_IND || '|' || A.ZIP FROM dbo.MCS_CLIENT_ADDR A JOIN dbo.MCS_CLIENT C ON C.CAN = A.CAN WHERE C.TIN = @TIN", "TIN", tin));
        }

        [Fact]
        public async Task AnUpdateIsRefusedForABondedCustomersNameAnActiveFleetsTinAndAHalfFilledBadCheque()
        {
            int tin = NewTin();
            int can = InsertCustomer(tin, "BONDED CO " + tin);
            Execute("INSERT INTO dbo.MCS_BOND (ACCOUNT_NBR, BOND_NBR, BOND_STATUS) VALUES (@CAN, 'B1', 'A')", "CAN", can);
            // The fleet expires next year, so it is still active.
            Execute("INSERT INTO dbo.MCS_FLEET (ACCOUNT_NBR, FLEET_NBR, FLT_EXP_YEAR, FLT_EXP_MONTH, FLT_STATUS) VALUES (@CAN, 7, @YEAR, 12, 'A')", "CAN", can, "YEAR", DateTime.Today.Year + 1);
            HttpClient client = await SignedIn("clerk1");
            await OpenForUpdate(client, can);

            // The form changes the name and the TIN and fills in only the check number of an NSF
            // row; each of these raises its own error.
            Dictionary<string, string> details = Details(NewTin(), "RENAMED CO " + tin);
            details["Can"] = can.ToString();
            details["commentsVM1.CommentList[0].CommentTxt"] = "renamed";
            details["NsfClient[0].CheckNbr"] = "77";
            string page = await Page(client, "CustomerDetails", details);

            // The apostrophe is HTML-encoded in the rendered page.
            Assert.Contains("The customer has an active surety bond; its name or numbers can&#x27;t change.", page);
            // The fleet number is padded to three digits: 7 becomes 007.
            Assert.Contains("Fleets 007 of customer No. " + can + " are active", page);
            Assert.Contains("NSF Check is required.", page);
            // Nothing is saved when the page refuses the update.
            Assert.Equal("BONDED CO " + tin, Scalar("SELECT BUS_NAME FROM dbo.MCS_BUS_CLIENT WHERE CAN = @CAN", "CAN", can));
        }

        [Fact]
        public async Task AnUpdatedApVendorIsLookedUpAndAnUnknownOneKeepsTheFormOpen()
        {
            int tin = NewTin();
            int can = InsertCustomer(tin, "VENDOR CO " + tin);
            HttpClient client = await SignedIn("clerk1");
            await OpenForUpdate(client, can);
            Dictionary<string, string> details = Details(tin, "VENDOR CO " + tin);
            details["Can"] = can.ToString();
            details["ApAddressId"] = "1";

            details["ApVendorId"] = "1002";
            string refused = await Page(client, "CustomerDetails", details);
            Assert.Contains("<h1>Customer details</h1>", refused);
            Assert.Contains("AP vendor 1002 address 1 not found.", refused);

            details["ApVendorId"] = "1001";
            string found = await Page(client, "CustomerDetails", details);
            Assert.Contains("<h1>Customer summary</h1>", found);
            Assert.Contains("AP vendor address: 200 STATE ST, BOISE, ID, 83702.", found);
        }

        [Fact]
        public async Task TheLicenceSupplementGridSortsByTheColumnAskedFor()
        {
            int can = InsertCustomer(NewTin(), "LICENCE CO");
            // The two invoices differ in every sorted field; licence type AA belongs to the second
            // one.
            Execute("INSERT INTO dbo.MCS_INVOICE (ACCOUNT_NO, PROGRAM_AREA, INVOICE_AMT_DUE_USD, INVOICE_DT, LIC_ID, LIC_EXP_CCYY, SUP_NBR, LIC_TYPE, SUP_TYPE_IND, SUP_STAT_IND) VALUES"
                + " (@CAN, 'LIC', 10, DATE '2024-01-02', 1, 2025, 2, 'ZZ', 'N', 'IN'), (@CAN, 'LIC', 20.5, DATE '2024-03-04', 2, 2025, 1, 'AA', 'N', 'PD')", "CAN", can);
            HttpClient client = await SignedIn("clerk1");

            // iSortCol_0 = 2 sorts by licence type, so AA comes before ZZ and the second invoice
            // is listed first.
            JsonElement grid = await Json(client, "/Customer/getLicSuppInvDetails", new() { ["AccountNo"] = can.ToString(), ["iDisplayStart"] = "0", ["iDisplayLength"] = "10", ["iSortCol_0"] = "2", ["sSortDir_0"] = "asc" });

            // The new customer has exactly these two invoices.
            Assert.Equal(2, grid.GetProperty("iTotalRecords").GetInt32());
            JsonElement first = grid.GetProperty("aaData")[0];
            // The cells are formatted by the server: the licence id padded as 002, supplement 1 as
            // 001, status PD as "PD - PAID", 20.5 as 20.50, and the date as month/day/year.
            Assert.Equal(new[] { "002", "2025", "AA", "001", "N", "PD - PAID", "20.50", "03/04/2024" }, JsonSerializer.Deserialize<string[]>(first.GetRawText()));
        }

        [Fact]
        public async Task ADuplicateContactNameGetsItsMessage()
        {
            HttpClient client = await SignedIn("clerk1");

            // The name is passed as args, and the answer's msg field holds the text built from it.
            JsonElement answer = await Json(client, "/Customer/DuplicateContactNameError", new() { ["args"] = "PAT" });

            Assert.Equal("Contact PAT is listed twice.", answer.GetProperty("msg").GetString());
        }

        // ---- helpers ----

        private static int NewTin()
        {
            // The upper bound of Next is exclusive, so the TIN always has nine digits and stays
            // within the range the details form accepts.
            return Random.Shared.Next(200000000, 899999999);
        }

        /// <summary>
        /// What a browser posts from the page after its script has run: the fields DisableProp names are
        /// disabled and not posted, their hidden copies are; the user's typing goes into the others (the
        /// first of two fields of a name is the one bound).
        /// </summary>
        private static Dictionary<string, string> Posted(string page, Dictionary<string, string> typed)
        {
            // DisableProp's value lists field names separated by commas; when it is absent, the
            // split yields one empty name, which matches nothing because unnamed fields are
            // skipped.
            string[] disabled = Regex.Match(page, "name=\"DisableProp\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value.Split(',');
            Dictionary<string, string> posted = new Dictionary<string, string>();
            // Singleline lets a select match across lines together with all its options.
            foreach (Match field in Regex.Matches(page, "<input [^>]*>|<select [^>]*>.*?</select>", RegexOptions.Singleline))
            {
                string name = Attribute(field.Value, "name"), type = field.Value.StartsWith("<select") ? "select" : Attribute(field.Value, "type");
                if (name == "" || type == "checkbox" || (type != "hidden" && disabled.Contains(name)) || posted.ContainsKey(name))
                    continue;
                Match selected = Regex.Match(field.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                // A select posts its selected option's value, or an empty value when none is
                // marked; the pattern expects selected to come before value.
                posted[name] = type == "select" ? WebUtility.HtmlDecode(selected.Groups[1].Value) : Attribute(field.Value, "value");
            }
            // Typed values replace or add fields after the page's own fields are collected.
            foreach (KeyValuePair<string, string> value in typed)
                posted[value.Key] = value.Value;
            return posted;
        }

        private static string Attribute(string element, string name)
        {
            // The leading space keeps the pattern from matching the attribute name inside a longer
            // one; an absent attribute gives an empty string.
            return WebUtility.HtmlDecode(Regex.Match(element, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>
        /// A new customer's fields that pass the details page for an ID physical address; tests
        /// change single entries to provoke each error.
        /// </summary>
        private static Dictionary<string, string> Details(int tin, string legalName)
        {
            return new Dictionary<string, string>
            {
                ["TIN"] = tin.ToString(),
                ["LegalName"] = legalName,
                ["RegistrantTypeID"] = "B",
                ["ClientType"] = "C",
                ["EmailID"] = "office@example.com",
                ["Addressess[0].AddressType"] = "P",
                ["Addressess[0].AddrLine1"] = "1 MAIN ST",
                ["Addressess[0].City"] = "Boise",
                ["Addressess[0].Jur"] = "ID",
                ["Addressess[0].Zip"] = "83702",
                ["Addressess[0].Country"] = "US",
                ["Addressess[1].AddressType"] = "M",
                ["commentsVM1.CommentList[0].CommentTxt"] = "first note",
                ["commentsVM1.CommentList[0].commentType"] = "CLIENT",
                ["NsfClient[0].CheckNbr"] = "",
                ["DisableProp"] = "Can",
                ["form_button_Name"] = "Proceed",
            };
        }

        /// <summary>A signed-in clerk on the details form of a new customer.</summary>
        private async Task<HttpClient> NewClientForm()
        {
            HttpClient client = await SignedIn("clerk1");
            // Only the session state this GET leaves matters; its response is ignored.
            await client.GetAsync("/Customer/ProcessRequest/CarrierNumber");
            return client;
        }

        /// <summary>Opens the customer's inquiry from the grid's link and presses Edit: the update form.</summary>
        private async Task<string> OpenForUpdate(HttpClient client, int can)
        {
            string key = factory.Services.GetRequiredService<IConfiguration>()["UtilSettings:UrlEncryptionKey"];
            // The id is built the way the grid's link builds it, page name, separator and customer
            // number, encrypted with the app's URL key.
            await client.GetAsync("/Customer/ProcessRequest/CustomerUpdate?id=" + UrlCipher.encrypt(key, "CustomerUpdate" + Constants.CmndStrSep + can));
            return await Page(client, "CustomerInquiry", new() { ["form_button_Name"] = "Edit" });
        }

        private int InsertCustomer(int tin, string legalName)
        {
            // The number comes from the same sequence the app uses, so it can't collide with
            // customers the app creates.
            int can = Convert.ToInt32(Scalar("SELECT nextval('dbo.MCS_CAN_SEQ')"));
            // Each inserted customer gets the minimum the pages read: an active client row, a
            // business name and a physical address in ID.
            Execute("INSERT INTO dbo.MCS_CLIENT (CAN, TIN, CLIENT_TYPE, CLIENT_STATUS, REG_TYPE, LAST_UPD_USERID) VALUES (@CAN, @TIN, 'C', 'A', 'B', 'TEST')", "CAN", can, "TIN", tin);
            Execute("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME) VALUES (@CAN, @NAME)", "CAN", can, "NAME", legalName);
            Execute("INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTRY) VALUES (@CAN, 'P', '1 MAIN ST', '', 'Boise', 'ID', '83702', 'US')", "CAN", can);
            return can;
        }

        private async Task<HttpClient> SignedIn(string userId)
        {
            HttpClient client = factory.CreateClient();
            // The login's response is ignored; the session cookie it sets stays on the client for
            // later requests.
            await client.PostAsync("/Login/ProcessRequest/Login", Form(new() { ["userId"] = userId, ["password"] = "permit" }));
            return client;
        }

        private static async Task<string> Page(HttpClient client, string page, Dictionary<string, string> form)
        {
            // Returns the body of the last page after any redirects.
            return await (await client.PostAsync("/Customer/ProcessRequest/" + page, Form(form))).Content.ReadAsStringAsync();
        }

        private static async Task<JsonElement> Json(HttpClient client, string url, Dictionary<string, string> form)
        {
            // The response must be JSON; any other body makes JsonDocument.Parse throw.
            return JsonDocument.Parse(await (await client.PostAsync(url, Form(form))).Content.ReadAsStringAsync()).RootElement;
        }

        private static FormUrlEncodedContent Form(Dictionary<string, string> values)
        {
            return new FormUrlEncodedContent(values);
        }

        private object Scalar(string sql, params object[] parameters)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("Enterprise")))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                // Parameters are name/value pairs: ("CAN", 5, "TIN", 7) binds @CAN to 5 and @TIN
                // to 7; an odd count throws IndexOutOfRangeException.
                for (int i = 0; i < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                connection.Open();
                // Returns the first column of the first row, or null when the statement returns no
                // rows.
                return command.ExecuteScalar();
            }
        }

        private void Execute(string sql, params object[] parameters)
        {
            Scalar(sql, parameters);
        }
    }
}
