/*
 * Drives the permit Billing page end to end over HTTP and checks both the pages and the database
 * rows they leave behind. The static constructor applies the embedded Billing.sql script once, and
 * scalar reads single values back through Npgsql. Each test gets its own cookie-holding client
 * from newBrowser. billingOfNewPermit walks it through the home menu, permit details and
 * confirmation. The test then acts on the Billing page with click and change, which post the
 * current page's form back, and with popUp, which fetches the PDF a response opens. Redirects are
 * not followed, so a 302 surfaces as "redirect:" plus its Location.
 */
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
using static Permit.Tests.WebForm;

namespace Permit.Tests
{
    /// <summary>
    /// The Billing page of a permit application against the running app (PERMIT_BASE_URL) and its
    /// database: Fixtures/Billing.sql's accounts 70001-70004. Each test opens a new annual oversize
    /// permit (AN20) from the home page's menu, confirms its details and goes on to the Billing tab.
    /// </summary>
    public class BillingTests
    {
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        private static readonly string billingUrl = baseUrl + "/Billing/Billing.aspx";
        /// <summary>
        /// ASP.NET prefix of controls in the master page's content placeholder; a control posts as
        /// this plus its ID, e.g. Field + "ProceedBtn".
        /// </summary>
        private const string Field = "ctl00$ContentPlaceHolder1$";

        /// <summary>
        /// Runs once before the class is first used, so the fixture script is applied once per test
        /// run, not once per test; if it throws, every test of the class fails with a
        /// TypeInitializationException.
        /// </summary>
        static BillingTests()
        {
            string sql;
            // A resource name that does not match gives a null stream, and the StreamReader
            // constructor then throws.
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
            // Signs in as CLERK1; the session sits in the client's cookies, so every later request
            // of this client carries it.
            await enter(clerk, "CLERK1", account);
            string home = await (await clerk.GetAsync(baseUrl + "/ODOW_Default.aspx")).Content.ReadAsStringAsync();
            // The onclick is HTML-encoded, with &#39; for each quote, so the pattern captures the
            // menu's postback argument between encoded quotes; a missing item gives an empty
            // argument.
            string argument = Regex.Match(home, "__doPostBack\\(&#39;ctl00\\$ODOWMenu&#39;,&#39;([^&]*)&#39;\\)\">Annual Oversize<").Groups[1].Value;
            await submit(clerk, baseUrl + "/ODOW_Default.aspx", home, new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ODOWMenu" }, { "__EVENTARGUMENT", argument } });
            string detailsUrl = baseUrl + "/Permit/PermitDetails.aspx";
            string details = await (await clerk.GetAsync(detailsUrl)).Content.ReadAsStringAsync();
            // Proceed with 3 permits requested returns the confirmation page, whose form and view
            // state Confirm must be posted from.
            string confirm = await (await submit(clerk, detailsUrl, details, new Dictionary<string, string>
            {
                { Field + "ProceedBtn", "Proceed" }, { Field + "txtNoOfPmtReq", "3" }
            })).Content.ReadAsStringAsync();
            HttpResponseMessage saved = await submit(clerk, detailsUrl, confirm, new Dictionary<string, string> { { Field + "btnProceedConfm", "Confirm" } });
            // Saving answers with a 302, visible here because the client does not follow
            // redirects.
            Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
            return await (await clerk.GetAsync(billingUrl)).Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Its own cookie container gives each client its own session; automatic redirects are off
        /// so tests can read 302 statuses and Location headers.
        /// </summary>
        private static HttpClient newBrowser()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        }


        /// <summary>
        /// Posts the clicked button as its name with its caption as value, as a browser does for a
        /// submit button; a given changes dictionary is added to in place, not copied.
        /// </summary>
        private static async Task<string> click(HttpClient browser, string html, string button, string text, Dictionary<string, string> changes = null)
        {
            Dictionary<string, string> fields = changes ?? new Dictionary<string, string>();
            fields[Field + button] = text;
            HttpResponseMessage response = await submit(browser, billingUrl, html, fields);
            // A 302 becomes "redirect:" plus its Location, e.g. "redirect:/Billing/Billing.aspx",
            // which tests compare as a string; any other status returns the body.
            return response.StatusCode == HttpStatusCode.Found ? "redirect:" + response.Headers.Location : await response.Content.ReadAsStringAsync();
        }

        /// <summary>Chooses the value in the list, which posts the page back.</summary>
        private static async Task<string> change(HttpClient browser, string html, string list, string value)
        {
            // Setting __EVENTTARGET to the list's posted name does what its automatic postback
            // would, with the new value in the list's own field.
            HttpResponseMessage response = await submit(browser, billingUrl, html, new Dictionary<string, string>
            {
                { "__EVENTTARGET", Field + list }, { Field + list, value }
            });
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>Opens the pop-up the page's script opens (window.open of its address, relative to the page).</summary>
        private static async Task<string> popUp(HttpClient browser, string html)
        {
            // Takes the first window.open address in the page; an empty match resolves to
            // billingUrl itself.
            string address = Regex.Match(html, "window\\.open\\('([^']*)'").Groups[1].Value;
            HttpResponseMessage pdf = await browser.GetAsync(new Uri(new Uri(billingUrl), address));
            Assert.Equal("application/pdf", pdf.Content.Headers.ContentType?.MediaType);
            // ASCII decoding lets tests search the PDF bytes as text; bytes above 127 come out as
            // '?'.
            return System.Text.Encoding.ASCII.GetString(await pdf.Content.ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task TheBillingPageShowsTheFeesOfThePermitDefinition()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await billingOfNewPermit(clerk, 70001);
                Assert.Contains("NPF", html);
                Assert.Equal("720.00", value(html, "TotalDueTxt"));
            }
        }
    
        [Fact]
        public async Task ProceedWritesTheInvoiceAndItsFeeLinesAndPrintInvoiceShowsIt()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await billingOfNewPermit(clerk, 70001);
                Assert.Equal("redirect:/Billing/Billing.aspx", await click(clerk, html, "ProceedBtn", "Proceed"));

                // The supplement in state 'I' holds the new invoice number; the cast throws if
                // there is no such row or the column is null.
                int invoiceNo = (int)scalar("SELECT INVOICE_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND SUP_STAT_IND = 'I'", 70001);
                // invoiceNo is an int read back from the database, so it is joined into the query
                // text; the amount compares as a decimal.
                Assert.Equal(720.00m, scalar("SELECT INVOICE_AMT_DUE_CAD FROM dbo.MCS_INVOICE WHERE ACCOUNT_NO = @ACCOUNT_NBR AND INVOICE_STATUS = 'I' AND INVOICE_NO = " + invoiceNo, 70001));
                // The fee's columns are joined in SQL so one scalar checks all three; only the
                // first fee row is read.
                Assert.Equal("NPF 720.00 4100", scalar("SELECT FEE_TYPE || ' ' || FEE_AMOUNT || ' ' || GL_CD FROM coo.MCS_PERMIT_ODOW_SUP_FEE WHERE ACCOUNT_NBR = @ACCOUNT_NBR", 70001));

                // Fetched again after the redirect, as a browser would, so the buttons and view
                // state are those of the invoiced permit.
                string invoiced = await (await clerk.GetAsync(billingUrl)).Content.ReadAsStringAsync();
                Assert.Equal("Invoiced", value(invoiced, "PermitStatusTxt"));
                // Print Invoice answers with a page whose script opens the PDF, and that PDF must
                // carry the invoice number.
                Assert.Contains("Invoice " + invoiceNo, await popUp(clerk, await click(clerk, invoiced, "invoiceBtn", "Print Invoice")));
                Assert.StartsWith("%PDF", await popUp(clerk, await click(clerk, invoiced, "IssueReportBtn", "Issue Draft")));
            }
        }

        [Fact]
        public async Task DeliveryAndAmountChecksStopProceed()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await billingOfNewPermit(clerk, 70002);
                string courier = await change(clerk, html, "ddlDeliveryMethod", "C");
                Assert.Contains("Courier Name is required.", await click(clerk, courier, "ProceedBtn", "Proceed", new Dictionary<string, string>
                {
                    { Field + "txtCourierName", "" }
                }));
                // Starts again from the untouched Billing page html, so the courier choice above
                // is not in this form.
                string fax = await change(clerk, html, "ElecDelDdl", "F");
                Assert.Contains("The fax number must be numeric.", await click(clerk, fax, "ProceedBtn", "Proceed", new Dictionary<string, string>
                {
                    { Field + "txtFax", "90555FAX01" }
                }));
                Assert.Contains("Manual Adjustment is not valid.", await click(clerk, html, "ProceedBtn", "Proceed", new Dictionary<string, string>
                {
                    { Field + "txtManualAdjAmt", "12.345" }
                }));
                // An amount typed with its dollar sign, then the delivery changed: the fees are shown again and Proceed says why.
                HttpResponseMessage typed = await submit(clerk, billingUrl, html, new Dictionary<string, string>
                {
                    { "__EVENTTARGET", Field + "ElecDelDdl" }, { Field + "ElecDelDdl", "F" }, { Field + "txtManualAdjAmt", "$10" }
                });
                // The delivery postback itself accepts the dollar-prefixed amount; only the
                // Proceed from the page it returns is refused.
                Assert.Equal(HttpStatusCode.OK, typed.StatusCode);
                Assert.Contains("Manual Adjustment is not valid.", await click(clerk, await typed.Content.ReadAsStringAsync(), "ProceedBtn", "Proceed"));
                // None of the refused Proceeds wrote an invoice for the account; null means no
                // row.
                Assert.Null(scalar("SELECT INVOICE_NO FROM dbo.MCS_INVOICE WHERE ACCOUNT_NO = @ACCOUNT_NBR", 70002));
            }
        }

        [Fact]
        public async Task FaxDeliveryAddsTheFaxSurchargeToTheFeesAndTheInvoice()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await billingOfNewPermit(clerk, 70005);
                string fax = await change(clerk, html, "ElecDelDdl", "F");
                // Choosing fax fills the fax box and adds a TXF fee line to the shown fees.
                Assert.Equal("5195557095", value(fax, "txtFax"));
                Assert.Contains("TXF", fax);
                Assert.Equal("redirect:/Billing/Billing.aspx", await click(clerk, fax, "ProceedBtn", "Proceed"));

                Assert.Equal("F", scalar("SELECT DELIVERY_TYPE FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR", 70005));
                Assert.Equal(36.00m, scalar("SELECT FEE_AMOUNT FROM coo.MCS_PERMIT_ODOW_SUP_FEE WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FEE_TYPE = 'TXF'", 70005));
                // Taking the 36.00 surcharge off leaves 720.00 of permit fees, the total the
                // fee-definition test shows: 720.00 + 36.00 = 756.00.
                Assert.Equal(756.00m, scalar("SELECT INVOICE_AMT_DUE_CAD FROM dbo.MCS_INVOICE WHERE ACCOUNT_NO = @ACCOUNT_NBR", 70005));
                string invoiced = await (await clerk.GetAsync(billingUrl)).Content.ReadAsStringAsync();
                Assert.Contains("<option selected=\"selected\" value=\"F\">", invoiced);
                // The spacing is as the fee line appears in the PDF's bytes.
                Assert.Contains("TXF   36.00", await popUp(clerk, await click(clerk, invoiced, "invoiceBtn", "Print Invoice")));
            }
        }

        [Fact]
        public async Task CancelBillBacksTheInvoiceOut()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await billingOfNewPermit(clerk, 70003);
                await click(clerk, html, "ProceedBtn", "Proceed");
                // The Proceed result is not checked; this reload picks up the invoiced state.
                string invoiced = await (await clerk.GetAsync(billingUrl)).Content.ReadAsStringAsync();

                Assert.Equal("redirect:/Billing/Billing.aspx", await click(clerk, invoiced, "CancelBillBtn", "Cancel Bill"));
                Assert.Null(scalar("SELECT INVOICE_NO FROM dbo.MCS_INVOICE WHERE ACCOUNT_NO = @ACCOUNT_NBR", 70003));
                Assert.Null(scalar("SELECT FEE_TYPE FROM coo.MCS_PERMIT_ODOW_SUP_FEE WHERE ACCOUNT_NBR = @ACCOUNT_NBR", 70003));
                // The INVOICE_NBR IS NULL filter makes the query return null if the number was
                // kept, so 'O' shows both the open state and the cleared number.
                Assert.Equal("O", scalar("SELECT SUP_STAT_IND FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND INVOICE_NBR IS NULL", 70003));
            }
        }

        [Fact]
        public async Task AddToCartPutsTheInvoiceInANewCart()
        {
            using (HttpClient clerk = newBrowser())
            {
                string html = await billingOfNewPermit(clerk, 70004);
                await click(clerk, html, "ProceedBtn", "Proceed");
                string invoiced = await (await clerk.GetAsync(billingUrl)).Content.ReadAsStringAsync();

                Assert.StartsWith("redirect:", await click(clerk, invoiced, "btnAddToCart", "Add to Cart"));
                // The cart row is reached through the account's invoice; its payment amount is the
                // invoice's 720.00.
                Assert.Equal(720.00m, scalar("SELECT C.CART_PAY_AMT_CAD FROM dbo.MV_CART_INV_PAY C JOIN dbo.MCS_INVOICE I ON I.INVOICE_NO = C.INVOICE_NBR"
                    + " WHERE I.ACCOUNT_NO = @ACCOUNT_NBR", 70004));
                // The second click posts the same invoiced page again and is refused because the
                // invoice is already in a cart.
                Assert.Contains("The invoice is already in the cart.", await click(clerk, invoiced, "btnAddToCart", "Add to Cart"));
            }
        }
    }
}
