/*
 * Tests the cancel-payment search by writing permits, supplements, invoices, carts and service
 * transactions straight into the database, then driving the page as CLERK1. newAccount clears an
 * account's rows and gives it a business client. supplement adds one invoiced supplement and, when
 * it is paid, its cart row and active service transaction, all keyed by the application number.
 * The tests search by account, click a row's Select link, and check the page's message and whether
 * rows were backed out or left alone. applications and range turn grid order into comparable
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// Cancelling a permit payment (Payment/CancelPaymentSearch.aspx) of the running app, on paid
    /// supplements the tests insert (accounts 90901-90919, applications and sessions from 90901).
    /// </summary>
    public class CancelPaymentSearchTests
    {
        private static readonly string url = HomeTests.baseUrl + "/Payment/CancelPaymentSearch.aspx";
        private const string Field = "ctl00$ContentPlaceHolder1$";

        /// <summary>
        /// nameValues holds parameter names and values in turn; the first column of the first row
        /// is returned, or null when no row matches.
        /// </summary>
        private static object sql(string text, params object[] nameValues)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(text, connection))
            {
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                }
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>Removes the account's rows, then gives it a client with a business name.</summary>
        private static void newAccount(int account)
        {
            // Deletes run children first; cart rows are found through the account's supplements,
            // so they go before the supplements do. Clearing first lets a test run again on the
            // same account, and the business name comes out as e.g. 'Haulage 90901'.
            sql("DELETE FROM dbo.MV_SRVC_TRANS WHERE ACCOUNT_NBR = @A;"
                + "DELETE FROM dbo.MV_CART WHERE FINANCIAL_TRANS IN (SELECT FINANCIAL_TRANS FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @A);"
                + "DELETE FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @A; DELETE FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @A;"
                + "DELETE FROM dbo.MCS_INVOICE WHERE ACCOUNT_NO = @A; DELETE FROM dbo.MCS_STORED_CREDIT WHERE ACCOUNT_NBR = @A;"
                + "DELETE FROM dbo.MCS_BUS_CLIENT WHERE CAN = @A; DELETE FROM dbo.MCS_CLIENT WHERE CAN = @A;"
                + "INSERT INTO dbo.MCS_CLIENT (CAN) VALUES (@A); INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME) VALUES (@A, 'Haulage ' || @A)",
                "A", account);
        }

        /// <summary>
        /// A supplement of permit AN20/2026/01/seq of the account, invoiced (invoice = application)
        /// and, when paid is given, paid through the cart with financial transaction FT&lt;application&gt;
        /// in the service transaction of session &lt;application&gt;.
        /// </summary>
        private static void supplement(int account, int seq, short sup, int appl, string type, string state, DateTime? paid, bool postedToRms = true)
        {
            // The application number doubles as invoice number, session number and the tail of the
            // permit number, e.g. application 90901 gives permit P90901. The permit header is
            // upserted so its SUP_NBR is the last supplement written, and the invoice insert skips
            // an existing invoice.
            sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, APPLICATION_NBR, PERMIT_NBR,"
                + " SUP_TYPE_IND, SUP_STAT_IND, INVOICE_NBR, FINANCIAL_TRANS, SESSION_NBR, PAYMENT_D)"
                + " VALUES (@A, 'AN20', 2026, 1, @SEQ, @SUP, @APPL, 'P' || @APPL, @TYPE, @STATE, @APPL, @FT, @APPL, @PAID);"
                + "INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR) VALUES (@A, 'AN20', 2026, 1, @SEQ, @SUP)"
                + " ON CONFLICT (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR) DO UPDATE SET SUP_NBR = EXCLUDED.SUP_NBR;"
                + "INSERT INTO dbo.MCS_INVOICE (INVOICE_NO, ACCOUNT_NO, PROGRAM_AREA) VALUES (@APPL, @A, 'O/O') ON CONFLICT DO NOTHING",
                "A", account, "SEQ", seq, "SUP", sup, "APPL", appl, "TYPE", type, "STATE", state,
                "FT", paid == null ? (object)DBNull.Value : "FT" + appl, "PAID", paid == null ? (object)DBNull.Value : paid.Value);
            // Only a paid supplement gets a cart row, with RMS_INSERT_F 'Y' or 'N' from
            // postedToRms, and an active ('A') service transaction stamped with the payment time.
            if (paid != null)
            {
                sql("DELETE FROM dbo.MV_CART WHERE CART_ID = @APPL; INSERT INTO dbo.MV_CART (CART_ID, FINANCIAL_TRANS, RMS_INSERT_F) VALUES (@APPL, 'FT' || @APPL, @RMS);"
                    + "INSERT INTO dbo.MV_SRVC_TRANS (SESSION_NBR, ACCOUNT_NBR, SUP_NBR, TRANS_STATUS, LAST_UPD_TS) VALUES (@APPL, @A, @SUP, 'A', @PAID)",
                    "APPL", appl, "RMS", postedToRms ? "Y" : "N", "A", account, "SUP", sup, "PAID", paid.Value);
            }
        }

        /// <summary>
        /// The caller owns and disposes the returned client.
        /// </summary>
        private static async Task<HttpClient> signedInClerk()
        {
            HttpClient clerk = HomeTests.newBrowser();
            await WebForm.enter(clerk, "CLERK1");
            return clerk;
        }

        private static async Task<string> search(HttpClient clerk, int account)
        {
            string form = await (await clerk.GetAsync(url)).Content.ReadAsStringAsync();
            return await BridgeWegCalTests.submit(clerk, url, form, Field + "PermitAccNoTxt", account.ToString(), Field + "ProceedBtn", "Proceed");
        }

        /// <summary>Clicks Select on the grid row of the application.</summary>
        private static async Task<HttpResponseMessage> select(HttpClient clerk, string grid, int appl)
        {
            // Captures the Select link's postback target from the row whose next cell is the
            // application number; the assert names the missing application.
            Match link = Regex.Match(grid, "__doPostBack\\(&#39;([^&]*SelectLnkBtn)&#39;,&#39;&#39;\\)\">Select</a>\\s*</td><td>" + appl + "</td>");
            Assert.True(link.Success, "no row of application " + appl);
            return await HomeTests.postBack(clerk, url, grid, link.Groups[1].Value, "");
        }

        [Fact]
        public async Task FromTheHomePageTheSelectedPaymentIsFoundAndBackedOut()
        {
            newAccount(90901);
            // Two paid supplements, three and two days old, and an unpaid invoiced one that must
            // not be listed.
            supplement(90901, 1, 0, 90901, "NPT", "C", DateTime.Today.AddDays(-3));
            supplement(90901, 2, 0, 90902, "RWC", "C", DateTime.Today.AddDays(-2));
            supplement(90901, 3, 0, 90903, "NPT", "I", null);
            using (HttpClient clerk = await signedInClerk())
            {
                string homeUrl = HomeTests.baseUrl + "/ODOW_Default.aspx";
                string home = await (await clerk.GetAsync(homeUrl)).Content.ReadAsStringAsync();
                HttpResponseMessage menu = await HomeTests.postBack(clerk, homeUrl, home, "ctl00$ODOWMenu", HomeTests.menuArgument(home, "CANCEL PAYMENT"));
                // The menu click answers with a redirect, read here without following it.
                Assert.Equal("/Payment/CancelPaymentSearch.aspx", menu.Headers.Location.ToString());

                string grid = await search(clerk, 90901);
                Assert.Contains("<td>90902</td><td>P90902</td><td>Annual Oversize</td><td>2026</td><td>0</td><td>Renew Permit</td><td>Haulage 90901</td>", grid);
                Assert.Contains("<td>90901</td><td>P90901</td><td>Annual Oversize</td><td>2026</td><td>0</td><td>New Permit</td><td>Haulage 90901</td>", grid);
                Assert.DoesNotContain("<td>90903</td>", grid);

                HttpResponseMessage selected = await select(clerk, grid, 90901);
                // Selecting a cancellable payment backs it out at once and redirects home, where
                // the message is shown.
                Assert.Equal(HttpStatusCode.Found, selected.StatusCode);
                Assert.Equal("/ODOW_Default.aspx", selected.Headers.Location.ToString());
                Assert.Contains("The payment was cancelled", await (await clerk.GetAsync(homeUrl)).Content.ReadAsStringAsync());
            }
            // COALESCE turns missing values into empty text, so "I" alone shows the supplement
            // back to invoiced with both financial transaction and payment date cleared.
            Assert.Equal("I", sql("SELECT SUP_STAT_IND || COALESCE(FINANCIAL_TRANS, '') || COALESCE(PAYMENT_D::text, '') FROM coo.MCS_PERMIT_ODOW_SUP WHERE APPLICATION_NBR = 90901"));
            // The service transaction is marked 'B' with reason MICROPAY and the clerk's user id.
            Assert.Equal("B MICROPAY CLERK1", sql("SELECT TRANS_STATUS || ' ' || BACK_OUT_REASON || ' ' || LAST_UPD_USERID FROM dbo.MV_SRVC_TRANS WHERE SESSION_NBR = 90901"));
            // The account's other payment is untouched.
            Assert.Equal("A", sql("SELECT TRANS_STATUS FROM dbo.MV_SRVC_TRANS WHERE SESSION_NBR = 90902"));
            Assert.Equal("CFT90902", sql("SELECT SUP_STAT_IND || FINANCIAL_TRANS FROM coo.MCS_PERMIT_ODOW_SUP WHERE APPLICATION_NBR = 90902"));
        }

        [Theory]
        [InlineData(90911, "paid today, not yet posted to RMS", "The payment was made today and has not been posted to RMS yet")]
        [InlineData(90912, "paid earlier, not posted to RMS", "The payment has not been posted to RMS; it cannot be cancelled.")]
        [InlineData(90913, "the next supplement is open", "The payment cannot be cancelled: the next supplement (Amend Permit) is Open.")]
        [InlineData(90914, "the new permit has a later supplement", "The payment cannot be cancelled: a later supplement of the permit exists.")]
        [InlineData(90915, "the invoice's credit has been used", "The credit of invoice 90915 has been used from the stored credit of account 90915")]
        [InlineData(90916, "the payment was backed out already", "No payment transaction of the permit was found")]
        public async Task SelectRefusesAPaymentThatCannotBeBackedOut(int account, string kind, string message)
        {
            newAccount(account);
            // Each case starts from one supplement paid five days ago and posted to RMS, except
            // that the first case is paid now, the two RMS cases have RMS_INSERT_F 'N', and the
            // open-supplement case uses a renewal.
            supplement(account, 1, 0, account, kind == "the next supplement is open" ? "RWC" : "NPT", "C",
                kind == "paid today, not yet posted to RMS" ? DateTime.Now : DateTime.Today.AddDays(-5), !kind.Contains("not yet posted") && !kind.Contains("not posted"));
            if (kind == "the next supplement is open")
            {
                // The next supplement, 1, is open and unpaid, under application account + 100.
                supplement(account, 1, 1, account + 100, "CPR", "O", null);
            }
            if (kind == "the new permit has a later supplement")
            {
                // The permit header now points at supplement 1 though only supplement 0 exists.
                sql("UPDATE coo.MCS_PERMIT_ODOW SET SUP_NBR = 1 WHERE ACCOUNT_NBR = @A", "A", account);
            }
            if (kind == "the invoice's credit has been used")
            {
                // A credit of 50 on the invoice, stored with 20 left, so 30 of it has been spent.
                sql("UPDATE dbo.MCS_INVOICE SET INVOICE_AMT_DUE_CAD = -50 WHERE INVOICE_NO = @A;"
                    + "INSERT INTO dbo.MCS_STORED_CREDIT (ACCOUNT_NBR, INVOICE_NBR, CREDIT_AMT_CAD, BALANCE_CAD) VALUES (@A, @A, 50, 20)", "A", account);
            }
            if (kind == "the payment was backed out already")
            {
                sql("UPDATE dbo.MV_SRVC_TRANS SET TRANS_STATUS = 'B' WHERE SESSION_NBR = @A", "A", account);
            }
            using (HttpClient clerk = await signedInClerk())
            {
                HttpResponseMessage selected = await select(clerk, await search(clerk, account), account);
                // A refused payment leaves the clerk on the page with a 200 and the reason.
                Assert.Equal(HttpStatusCode.OK, selected.StatusCode);
                Assert.Contains(message, await selected.Content.ReadAsStringAsync());
            }
            // Whatever the refusal, the supplement keeps its 'C' state and its financial
            // transaction.
            Assert.Equal("CFT" + account, sql("SELECT SUP_STAT_IND || FINANCIAL_TRANS FROM coo.MCS_PERMIT_ODOW_SUP WHERE APPLICATION_NBR = @A", "A", account));
        }

        [Fact]
        public async Task SearchWithoutAccountOrWithoutMatchesSaysSo()
        {
            newAccount(90917);
            using (HttpClient clerk = await signedInClerk())
            {
                string form = await (await clerk.GetAsync(url)).Content.ReadAsStringAsync();
                // Proceed with no account number posts only the button field.
                Assert.Contains("Account No. is required.", await BridgeWegCalTests.submit(clerk, url, form, Field + "ProceedBtn", "Proceed"));
                Assert.Contains("No records match the search.", await search(clerk, 90917));
            }
        }

        /// <summary>
        /// Application numbers in grid order, read from the cell after each Select link.
        /// </summary>
        private static List<string> applications(string grid)
        {
            List<string> found = new List<string>();
            foreach (Match row in Regex.Matches(grid, "Select</a>\\s*</td><td>([0-9]+)</td>"))
            {
                found.Add(row.Groups[1].Value);
            }
            return found;
        }

        /// <summary>
        /// Inclusive list counting up or down to match the direction, e.g. range(90922, 90921)
        /// gives 90922, 90921.
        /// </summary>
        private static List<string> range(int from, int to)
        {
            List<string> numbers = new List<string>();
            for (int n = from; from <= to ? n <= to : n >= to; n += from <= to ? 1 : -1)
            {
                numbers.Add(n.ToString());
            }
            return numbers;
        }

        [Fact]
        public async Task TheResultsArePagedAndSortedByTheClickedColumn()
        {
            newAccount(90918);
            // Twelve paid supplements, applications 90921 to 90932.
            for (int seq = 1; seq <= 12; seq++)
            {
                supplement(90918, seq, 0, 90920 + seq, "NPT", "C", DateTime.Today.AddDays(-1));
            }
            using (HttpClient clerk = await signedInClerk())
            {
                string grid = await search(clerk, 90918);
                // The first page holds ten rows, highest application first.
                Assert.Equal(range(90932, 90923), applications(grid));
                string next = await (await HomeTests.postBack(clerk, url, grid, Field + "GridPager1$NextPage", "")).Content.ReadAsStringAsync();
                // The next page holds the two left over.
                Assert.Equal(range(90922, 90921), applications(next));
                // Sorting posts from the first page's grid; ascending by permit number, P plus the
                // application, gives 90921 to 90930 on the first page.
                string sorted = await (await HomeTests.postBack(clerk, url, grid, Field + "CancelPaymentGrid", "Sort$PERMIT_NBR")).Content.ReadAsStringAsync();
                Assert.Equal(range(90921, 90930), applications(sorted));
            }
        }
    }
}
