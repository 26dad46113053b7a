/*
 * Integration tests that drive the cash drawer screens through the in-process web host: the hold,
 * maintain, reconcile, inquiry, cart report and deposit screens. Each test first writes its own
 * rows straight into PostgreSQL: offices and users from NewUser, drawers from OpenDrawer,
 * HeldDrawer or ReconciledDrawer. It then signs in over HTTP and posts form fields scraped from
 * the returned HTML. Results are checked in page markup, JSON grid replies, PDF report text, an
 * Excel export and the stored rows. NewUser must run before OpenDrawer, because OpenDrawer copies
 * the user's location from MV_USER. SignIn comes after the data is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ClosedXML.Excel;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using UglyToad.PdfPig;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The cash drawer screens on drawers and payments that each test enters, at an
    /// office of its own with a user of its own (needs the database of db/setup.sh).
    /// </summary>
    public class CashDrawerTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// The class fixture is shared by every test in the class. It serves both HTTP clients and
        /// configuration (the connection string and the URL encryption key), so tests keep apart
        /// only through the fresh ids NewUser makes.
        /// </summary>
        private readonly WebApplicationFactory<Program> factory;

        /// <summary>
        /// xUnit passes in the one factory instance it keeps for this class.
        /// </summary>
        public CashDrawerTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Opens float 100, cash 50 and cheque 25. The hold screen shows a balance of 150.00, which
        /// is the float plus the cash; the cheque appears only as its own system total of 25.00.
        /// </summary>
        [Fact]
        public async Task ACashierHoldsTheDrawerWithTheCountedAmounts()
        {
            string cashier = NewUser("CASHIER");
            int drawer = OpenDrawer(cashier, 100m, ("UICSH", 50m), ("UICHQ", 25m));
            HttpClient client = await SignIn(cashier);

            string entry = await client.GetStringAsync("/CashDrawer/ProcessRequest/CashDrawerHold?irpFunction=CASH_DRAWER_HOLD");
            Assert.Contains("<span id=\"cashDrawerId\">" + drawer + "-" + cashier + "</span>", entry);
            Assert.Contains("<span id=\"currentBal\">150.00</span>", entry);
            Assert.Contains("name=\"MvCdReconPayTypeVMList[1].SystemTotal\" type=\"hidden\" value=\"25.00\"", entry);

            // The count is cash 150, which has the float in it, and cheque 25, so it matches the
            // system and needs no reason or override.
            Dictionary<string, string> count = Count(drawer, cashier, cash: 150m, cheque: 25m);
            // The user's office id is its own location id, so the cashier id selects the
            // CD_LOCATION row here. Office type 'D' must be refused and type 'F' accepted on the
            // same post.
            Sql("UPDATE dbo.CD_LOCATION SET OFF_TYPE = 'D' WHERE LOC_ID = @ID", cashier);
            string depot = await Post(client, "ConfirmCashDrawerHold", count, "Proceed");
            Assert.Contains("<h1>Hold a cash drawer</h1>", depot);
            Assert.Contains("Cash drawers are not used at a location of this office type.", depot);
            Sql("UPDATE dbo.CD_LOCATION SET OFF_TYPE = 'F' WHERE LOC_ID = @ID", cashier);
            string check = await Post(client, "ConfirmCashDrawerHold", count, "Proceed");
            Assert.Contains("<h1>Hold a cash drawer: check and save</h1>", check);
            // Check Details on the check page renders a PDF whose text lists the cheque with an
            // empty reference.
            Assert.Contains("UICHQ |  | 25.00", await PdfText(client, await Post(client, "CashDrawerHold", Fields(check), "CheckDetails")));

            // Posted without the Post helper, because the test needs the final request URI after
            // the redirect to the confirmation page.
            HttpResponseMessage saved = await client.PostAsync("/CashDrawer/ProcessRequest/CashDrawerHold", Form(Fields(check), "Proceed"));
            Assert.Equal("/General/ProcessRequest/ConfirmationPage", saved.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("Cash drawer " + drawer + " of " + cashier + " is held.", await saved.Content.ReadAsStringAsync());
            Assert.Equal("H", Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = @ID", drawer));
            // The stored hold total is 175, the counted cash 150 plus the cheque 25. The cash
            // adjustment is 0 because 150 minus cash 50 minus float 100 is 0.
            Assert.Equal(175m, Scalar("SELECT PAY_REC_AMT_USD FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = @ID AND TXN_TYPE = 'H'", drawer));
            Assert.Equal(0m, Scalar("SELECT ADJ_AMT FROM dbo.MV_CD_RECON_PAY_TYPE p JOIN dbo.MV_CD_RECON r ON r.RECON_ID = p.RECON_ID WHERE r.CASH_DR_ID = @ID AND p.PAY_TYPE = 'UICSH'", drawer));
        }

        [Fact]
        public async Task AShortCountNeedsAReasonACommentAndASupervisor()
        {
            // Cash counted 140 against the expected 150 (cash 50 plus float 100) gives a
            // difference of -10. This difference must block the save until a reason, a comment and
            // a supervisor's login are given.
            string cashier = NewUser("CASHIER");
            int drawer = OpenDrawer(cashier, 100m, ("UICSH", 50m));
            HttpClient client = await SignIn(cashier);
            // The entry page is requested before any post, as in the first test, so the posts come
            // after the screen's entry step.
            await client.GetStringAsync("/CashDrawer/ProcessRequest/CashDrawerHold?irpFunction=CASH_DRAWER_HOLD");
            Dictionary<string, string> count = Count(drawer, cashier, cash: 140m, cheque: 0m);

            string bare = await Post(client, "ConfirmCashDrawerHold", count, "Proceed");
            Assert.Contains("<h1>Hold a cash drawer</h1>", bare);
            Assert.Contains("Enter the reason for the difference in Cash (USD).", bare);
            Assert.Contains("Enter a comment to override the errors.", bare);
            Assert.Contains("id=\"overrideAuthenticator\"", bare);

            count["MvCdReconPayTypeVMList[0].ReasonCode"] = "CNT";
            count["CommentsVM1.CommentList[0].CommentTxt"] = "Ten short";
            count["overrideAuthenticatorVM.OUserName"] = "supervisor1";
            // A wrong password keeps the same errors, and the page then names the supervisor
            // requirement.
            count["overrideAuthenticatorVM.Password"] = "wrong";
            string refused = await Post(client, "ConfirmCashDrawerHold", count, "Proceed");
            Assert.Contains("Cash (USD) is over or short by -10.00.", refused);
            Assert.Contains("Overriding these errors needs a supervisor&#x27;s user id and password.", refused);

            // Password 'permit' is the one NewUser gives every user, so 'supervisor1' is accepted
            // with it here.
            count["overrideAuthenticatorVM.Password"] = "permit";
            Assert.Contains("<h1>Hold a cash drawer: check and save</h1>", await Post(client, "ConfirmCashDrawerHold", count, "Proceed"));
            // Saves by posting the count itself rather than the fields of the check page. The
            // stored cash adjustment is then -10, and the comment is kept against the drawer.
            await Post(client, "CashDrawerHold", count, "Proceed");
            Assert.Equal(-10m, Scalar("SELECT ADJ_AMT FROM dbo.MV_CD_RECON_PAY_TYPE p JOIN dbo.MV_CD_RECON r ON r.RECON_ID = p.RECON_ID WHERE r.CASH_DR_ID = @ID AND p.PAY_TYPE = 'UICSH'", drawer));
            Assert.Equal("Ten short", Scalar("SELECT COMMENT_TXT FROM dbo.MV_CD_COMMENT WHERE CASH_DR_ID = @ID", drawer));
        }

        [Fact]
        public async Task ASupervisorMaintainsTheFloatOfACashiersDrawerWithinItsBalance()
        {
            // The supervisor shares the cashier's location, so it can select the cashier's drawer.
            string cashier = NewUser("CASHIER");
            string supervisor = NewUser("SUPERVISOR", location: cashier);
            int drawer = OpenDrawer(cashier, 100m, ("UICSH", 50m));
            HttpClient client = await SignIn(supervisor);
            Dictionary<string, string> entry = Fields(await client.GetStringAsync("/CashDrawer/ProcessRequest/CashDrawerMaint?irpFunction=CASH_DRAWER_MAINTAIN"));
            // Fields keeps the first input of each name, which for a radio group would pre-choose
            // an operation. Removing it makes the Select post carry none.
            entry.Remove("OperationType");
            // The user id is sent in lower case, and the drawer must still be found with a balance
            // of 150.00.
            string selected = await Post(client, "ConfirmCashDrawerMaint", new Dictionary<string, string>(entry) { ["CashDrawerUserId"] = cashier.ToLower() }, "Select");
            Assert.Contains("<span id=\"currentBal\">150.00</span>", selected);

            Dictionary<string, string> change = Fields(selected);
            change["MvCdReconPayTypeVMList[0].Total"] = "160";
            change["OperationType"] = "Remove from balance";
            // Removing 160 from a balance of 150 is refused. Dropping the operation type then
            // gives its own message.
            Assert.Contains("160.00 cannot be removed: the current balance is 150.00.", await Post(client, "ConfirmCashDrawerMaint", change, "Proceed"));
            change.Remove("OperationType");
            Assert.Contains("Choose whether to add to or remove from the balance.", await Post(client, "ConfirmCashDrawerMaint", change, "Proceed"));

            change["OperationType"] = "Add to balance";
            change["MvCdReconPayTypeVMList[0].Total"] = "30";
            // Adding 30 to the float of 100 is reported as 130.00 after the save.
            Assert.Contains("<h1>Maintain a cash drawer: check and save</h1>", await Post(client, "ConfirmCashDrawerMaint", change, "Proceed"));
            Assert.Contains("The float of cash drawer " + drawer + " is now 130.00.", await Post(client, "CashDrawerMaint", change, "Proceed"));
        }

        [Fact]
        public async Task TheReconcileSearchListsTheHeldDrawersUnlessOneIsStillOpen()
        {
            string supervisor = NewUser("SUPERVISOR");
            // The cashier sits at the supervisor's location, so grid ids below carry the
            // supervisor id as the location part.
            string cashier = NewUser("CASHIER", location: supervisor);
            int held = OpenDrawer(cashier, 100m, ("UICSH", 50m));
            // Rows are written directly as a hold would leave them: status H, with a recon row of
            // float 100, total 150 and bank FNB.
            Sql("UPDATE dbo.MV_CASH_DR SET DR_STAT = 'H' WHERE CASH_DR_ID = @ID", held);
            Sql("INSERT INTO dbo.MV_CD_RECON (CASH_DR_ID, TXN_TYPE, BANK_CODE, START_FL_AMT_USD, PAY_REC_AMT_USD) VALUES (@ID, 'H', 'FNB', 100, 150)", held);
            HttpClient client = await SignIn(supervisor);

            Assert.Contains("<option value=\"" + supervisor + "\" selected=\"selected\">Office " + supervisor + "</option>",
                await client.GetStringAsync("/CashDrawer/ProcessRequest/ReconcileCashDrawerSearch?irpFunction=RECONCILE_SEARCH"));
            // The grid echoes the DataTables sEcho value it was sent.
            JsonElement grid = await Json(client, "/CashDrawer/bindGridView", new Dictionary<string, string> { ["sEcho"] = "4" });
            Assert.Equal("4", grid.GetProperty("sEcho").GetString());
            string[] row = grid.GetProperty("aaData")[0].EnumerateArray().Select(c => c.GetString()).ToArray();
            // The row starts with drawer-location, the cashier, the float, today's date and the
            // held total. Column 6 is the bank code.
            Assert.Equal(new[] { held + "-" + supervisor, cashier, "100.00", DateTime.Today.ToString("MM/dd/yyyy"), "150.00" }, row.Take(5));
            Assert.Equal("FNB", row[6]);

            // A second, still open drawer at the location empties the grid and replaces it with a
            // message.
            OpenDrawer(cashier, 100m);
            JsonElement blocked = await Json(client, "/CashDrawer/bindGridView", new Dictionary<string, string> { ["sEcho"] = "5" });
            Assert.Equal(0, blocked.GetProperty("aaData").GetArrayLength());
            Assert.Equal("Cash drawers are still open at Office " + supervisor + ": hold them before reconciling.", blocked.GetProperty("message").GetString());
        }

        [Fact]
        public async Task TheVehiclesOfADrawersTransactionsAreListedAndExportedToExcel()
        {
            string cashier = NewUser("CASHIER");
            // The invoice number 900000 plus the drawer id ties the inserted invoice payment and
            // vehicle to this drawer's single payment row.
            int drawer = OpenDrawer(cashier, 0m, ("UICHQ", 75m));
            Sql("INSERT INTO dbo.MV_INV_PAY (FIN_TRANS_ID, PAY_REF_ID, INV_ID, SUP_NBR, TRANSACTION_DESC, AMT) SELECT FIN_TRANS_ID, PAY_REF_ID, 900000 + @ID, 3, 'IRP renewal', 75 FROM dbo.MV_FIN_PAY WHERE CASH_DR_ID = @ID", drawer);
            Sql("INSERT INTO dbo.MV_INV_VEH (INVOICE_NBR, TRANSACTION_KEY, VEH_DESC, VIN) VALUES (900000 + @ID, 'U7', '2020 Kenworth T680', 'VIN' || @ID)", drawer);
            HttpClient client = await SignIn(cashier);
            string inquiry = await Post(client, "TransactionInquiry", new Dictionary<string, string> { ["CashDrawerId"] = drawer.ToString() }, "Search");
            // The search page links each row to the vehicle detail screen. The link is
            // HTML-encoded, hence the decode before the check.
            Assert.Contains("/CashDrawer/ProcessRequest/CashDrawerViewVehicleDetail?grid_argument=", WebUtility.HtmlDecode(inquiry));
            JsonElement rows = await Json(client, "/CashDrawer/getCAshDrawerListForEnq", new Dictionary<string, string> { ["CashDrawerId"] = drawer.ToString(), ["CashDrawerUserId"] = "" });
            // Column 4 of the inquiry grid holds the argument that the vehicle detail screen
            // takes.
            string vehicles = await client.GetStringAsync("/CashDrawer/ProcessRequest/CashDrawerViewVehicleDetail?grid_argument=" + WebUtility.UrlEncode(rows.GetProperty("aaData")[0][4].GetString()));

            // The detail page carries that argument back in a hidden grid_argument field, which
            // the vehicle grid takes as its CashDrawerId.
            JsonElement grid = await Json(client, "/CashDrawer/getCashDrawerVehicleDetails", new Dictionary<string, string> { ["sEcho"] = "1", ["CashDrawerId"] = Fields(vehicles)["grid_argument"] });
            string[] row = grid.GetProperty("aaData")[0].EnumerateArray().Select(c => c.GetString()).ToArray();
            // From column 2 on, the remaining positions 1 and 2 (the row's columns 3 and 4) are
            // left out of the comparison. The rest must read invoice, description, transaction
            // key, vehicle, VIN, amount and cashier.
            Assert.Equal(new[] { (900000 + drawer).ToString(), "IRP renewal", "U7", "2020 Kenworth T680", "VIN" + drawer, "75.00", cashier }, row.Skip(2).Where((c, i) => i != 1 && i != 2));
            string today = DateTime.Today.ToString("MM.dd.yyyy");
            // The ALL form of the argument, "ALL-" plus from and to dates as MM.dd.yyyy joined by
            // "TO", plus "-" and the user, finds the same vehicle with its VIN in column 8.
            JsonElement all = await Json(client, "/CashDrawer/getCashDrawerVehicleDetails", new Dictionary<string, string> { ["CashDrawerId"] = "ALL-" + today + "TO" + today + "-" + cashier });
            Assert.Equal("VIN" + drawer, all.GetProperty("aaData")[0][8].GetString());

            string page = await Post(client, "CashDrawerViewVehicleDetail", Fields(vehicles), "ExportToExcel");
            // The export page does not return the workbook itself. It calls
            // generateRegisteredVehicles with the download URL, which is taken from the script.
            string url = Regex.Match(page, "generateRegisteredVehicles\\('([^']+)'\\)").Groups[1].Value;
            using (XLWorkbook workbook = new XLWorkbook(new MemoryStream(await client.GetByteArrayAsync(url))))
            {
                // VIN is column 9 of the sheet: the header sits in row 1 and this drawer's vehicle
                // in row 2.
                Assert.Equal("VIN", workbook.Worksheet(1).Cell(1, 9).GetString());
                Assert.Equal("VIN" + drawer, workbook.Worksheet(1).Cell(2, 9).GetString());
            }
        }

        [Fact]
        public async Task TheVehicleGridPagesByTheOverallCountAndSaysWhenThereIsNothing()
        {
            string cashier = NewUser("CASHIER");
            int drawer = OpenDrawer(cashier, 0m, ("UICHQ", 75m));
            Sql("INSERT INTO dbo.MV_INV_PAY (FIN_TRANS_ID, PAY_REF_ID, INV_ID, AMT) SELECT FIN_TRANS_ID, PAY_REF_ID, 910000 + @ID, 75 FROM dbo.MV_FIN_PAY WHERE CASH_DR_ID = @ID", drawer);
            // generate_series writes 51 vehicles, V1 to V51, on the one invoice of this drawer.
            Sql("INSERT INTO dbo.MV_INV_VEH (INVOICE_NBR, VIN) SELECT 910000 + @ID, 'V' || n FROM generate_series(1, 51) n", drawer);
            int empty = OpenDrawer(cashier, 0m);
            HttpClient client = await SignIn(cashier);

            // Starting at row 50 of 51 leaves exactly one row, while iTotalRecords still reports
            // all 51.
            JsonElement second = await Json(client, "/CashDrawer/getCashDrawerVehicleDetails", new Dictionary<string, string> { ["iDisplayStart"] = "50", ["CashDrawerId"] = drawer + "-" + cashier });
            Assert.Equal(51, second.GetProperty("iTotalRecords").GetInt32());
            Assert.Equal(1, second.GetProperty("aaData").GetArrayLength());

            // A drawer with no payments has no invoice rows, so the total is 0.
            HttpResponseMessage none = await client.PostAsync("/CashDrawer/getCashDrawerVehicleDetails", new FormUrlEncodedContent(new Dictionary<string, string> { ["CashDrawerId"] = empty + "-" + cashier }));
            Assert.Equal(0, JsonDocument.Parse(await none.Content.ReadAsStringAsync()).RootElement.GetProperty("iTotalRecords").GetInt32());
        }

        [Fact]
        public async Task TheCartsOfTheDrawersAndACartsTransactionsFeesAndPaymentsAreReported()
        {
            string cashier = NewUser("CASHIER");
            // The payments, cash 110 and cheque 50, total 160. This equals the fees written below:
            // 120 for IRP, 30 for the bond and 10 for the IFTA cart fee.
            int drawer = OpenDrawer(cashier, 0m, ("UICSH", 110m), ("UICHQ", 50m));
            // The cart's payer CAN is 800000 plus the drawer id. The business client row with the
            // same CAN supplies the legal name on the report.
            int cart = Convert.ToInt32(Scalar("INSERT INTO dbo.MV_CART (PAYER_CAN) VALUES (@ID) RETURNING CART_ID", 800000 + drawer));
            Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME) VALUES (@ID, 'Acme Trucking Ltd')", 800000 + drawer);
            Sql("UPDATE dbo.MV_FIN_PAY_METHOD SET PAY_REF_NBR = 'CHQ123' WHERE PAY_TYPE = 'UICHQ' AND FIN_TRANS_ID IN (SELECT FIN_TRANS_ID FROM dbo.MV_FIN_PAY WHERE CASH_DR_ID = @ID)", drawer);
            int irp = Invoice(drawer, cart, "IRP", "IRP", 120m);
            Invoice(drawer, cart, "ENT", "Bond Payment", 30m);
            // The IFTA invoice gets no invoice fee (fee 0). Its fee of 10 is written as a cart
            // service fee instead.
            int ifta = Invoice(drawer, cart, "IFTA", "IFTA;LIC", 0m);
            Sql("INSERT INTO dbo.MCS_SUPPLEMENT (INVOICE_NBR, ACCOUNT_NBR, FLT_NBR, FLT_EXP_CCYY, FLT_EXP_MM, SUPP_NBR, SESSION_NBR, SUPP_TYPE_IND, SUPP_EFF_DATE, PAYMENT_DT)"
                + " VALUES (@ID, 5001, 1, 2027, 12, 1, 11, 'RNWL', DATE '2026-12-01', DATE '2026-12-02')", irp);
            // Scalar binds only @ID and @LOC, and LOC is always a string, so the cart id rides in
            // LOC and is cast to integer.
            Sql("INSERT INTO dbo.MV_CART_SRVC_FEE (CART_ID, INV_ID, SRVC_TRANS_ID, SRVC_TRANS_FEE_NM, SRVC_TRANS_GL_CD, FEE_M) VALUES (@LOC::integer, @ID, 1, 'IFTA', 'GL300', 10)", ifta, cart.ToString());
            Sql("INSERT INTO dbo.IFTA_FTAX_TRANS VALUES ('IFTA', @ID, 'License renewal')", ifta);
            HttpClient client = await SignIn(cashier);

            string key = factory.Services.GetRequiredService<IConfiguration>()["UtilSettings:UrlEncryptionKey"];
            // The report takes its argument encrypted with the configured key. Here that is "0#"
            // and the drawer id, and the page must link the cart with payment type USD.
            string carts = await client.GetStringAsync("/CashDrawer/ProcessRequest/CashDrawerTransReport?Arguments=" + Utility.Standard.Util.UrlCipher.encrypt(key, "0#" + drawer));
            Assert.Contains("href=\"/CashDrawer/ProcessRequest/CashDrawerTransReport?cartId=" + cart + "&amp;paymenttype=USD\"", carts);

            string detail = await client.GetStringAsync("/CashDrawer/ProcessRequest/CashDrawerTransReport?cartId=" + cart + "&paymenttype=USD");
            Assert.Contains("<span id=\"legalName\">Acme Trucking Ltd</span>", detail);
            Assert.Contains("<span id=\"cashDrawerUserId\">" + cashier + "</span> at <span id=\"serviseLoc\">Office " + cashier + "</span>", detail);
            // The IRP invoice's supplement row supplies session 11, the effective and payment
            // dates, and RNWL, shown as RENEWAL.
            Assert.Contains("<td>" + irp + "</td><td>11</td><td>12/01/2026</td><td>12/02/2026</td><td>RENEWAL</td>", detail);
            Assert.Contains("<td>BOND PAYMENT</td>", detail);
            // The IFTA invoice has no supplement. Its row shows today's date and the DateTime
            // default 01/01/0001, with its description upper-cased from IFTA_FTAX_TRANS.
            Assert.Contains("<td>" + ifta + "</td><td>11</td><td>" + DateTime.Today.ToString("MM/dd/yyyy") + "</td><td>01/01/0001</td><td>LICENSE RENEWAL</td>", detail);
            Assert.Contains("<tr><td>" + irp + "</td><td>GL100</td><td>REG</td><td>Registration fee</td><td>420110</td><td>02422</td><td>120.00</td></tr>", detail);
            Assert.Contains("<tr><td>" + ifta + "</td><td>GL300</td><td>IFTA</td><td>IFTA licence fee</td><td></td><td></td><td>10.00</td></tr>", detail);
            Assert.Contains("<tr><td>Cheque</td><td>CHQ123</td><td>50.00</td></tr>", detail);
            Assert.Contains("<tr><td>Total</td><td></td><td>160.00</td></tr>", detail);
        }

        [Fact]
        public async Task TheTransactionInquiryFindsADrawerAndReportsItsTransactionsAndVehicles()
        {
            string cashier = NewUser("CASHIER");
            int drawer = OpenDrawer(cashier, 0m, ("UICHQ", 75m));
            Sql("INSERT INTO dbo.MV_INV_PAY (FIN_TRANS_ID, PAY_REF_ID, INV_ID, TRANSACTION_DESC, AMT) SELECT FIN_TRANS_ID, PAY_REF_ID, 920000 + @ID, 'IRP renewal', 75 FROM dbo.MV_FIN_PAY WHERE CASH_DR_ID = @ID", drawer);
            Sql("INSERT INTO dbo.MV_INV_VEH (INVOICE_NBR, TRANSACTION_KEY, VIN) VALUES (920000 + @ID, 'U7', 'VIN' || @ID)", drawer);
            HttpClient client = await SignIn(cashier);

            Assert.Contains("<option value=\"" + cashier + "\">" + cashier + "</option>", await client.GetStringAsync("/CashDrawer/ProcessRequest/TransactionInquiry"));
            // A search by invoice number alone must bring up the inquiry grid.
            Assert.Contains("id=\"inquiryGrid\"", await Post(client, "TransactionInquiry", new Dictionary<string, string> { ["InvoiceNbr"] = (920000 + drawer).ToString() }, "Search"));
            JsonElement grid = await Json(client, "/CashDrawer/getCAshDrawerListForEnq", new Dictionary<string, string> { ["CashDrawerId"] = drawer.ToString(), ["CashDrawerUserId"] = cashier });
            // Searching by drawer and cashier puts drawer-cashier in column 5. A search for ALL
            // cashiers over today puts the ALL form of the argument in column 4.
            Assert.Equal(drawer + "-" + cashier, grid.GetProperty("aaData")[0][5].GetString());
            string today = DateTime.Today.ToString("MM.dd.yyyy");
            JsonElement all = await Json(client, "/CashDrawer/getCAshDrawerListForEnq", new Dictionary<string, string> { ["CashDrawerUserId"] = "ALL", ["FromDate"] = DateTime.Today.ToString("MM/dd/yyyy"), ["ToDate"] = DateTime.Today.ToString("MM/dd/yyyy") });
            Assert.Equal("ALL-" + today + "TO" + today + "-" + cashier, all.GetProperty("aaData")[0][4].GetString());

            Dictionary<string, string> chosen = new Dictionary<string, string> { ["CashDrawerId"] = drawer.ToString(), ["grid_argument"] = drawer + "-" + cashier };
            // View Report and Vehicle By GL each lead to a PDF. The " | " separators are part of
            // the text the test expects.
            string transactions = await PdfText(client, await Post(client, "TransactionInquiry", chosen, "ViewReport"));
            Assert.Contains(drawer + " | " + cashier + " | ", transactions);
            Assert.Contains(" | " + (920000 + drawer) + " |  | IRP renewal | 75.00", transactions);
            Assert.Contains(" | U7 |  | VIN" + drawer + " | 75.00 | " + cashier, await PdfText(client, await Post(client, "TransactionInquiry", chosen, "VehicleByGL")));
        }

        [Fact]
        public async Task TheTransactionInquiryNeedsASearchFieldDatesInOrderAndBothDatesForAll()
        {
            HttpClient client = await SignIn(NewUser("CASHIER"));
            // An empty search, a from date after the to date, and an ALL search with drawer id 0
            // and no dates each give their messages.
            Assert.Contains("Enter at least one search field.", await Post(client, "TransactionInquiry", new Dictionary<string, string>(), "Search"));
            string reversed = await Post(client, "TransactionInquiry", new Dictionary<string, string> { ["FromBusDt"] = "2026-12-02", ["ToBusDt"] = "2026-12-01" }, "Search");
            Assert.Contains("The from date must not be after the to date.", reversed);
            string all = await Post(client, "TransactionInquiry", new Dictionary<string, string> { ["CashDrawerUserId"] = "ALL", ["CashDrawerId"] = "0" }, "Search");
            Assert.Contains("Both Dates  are required.", all);
            Assert.Contains("Cash drawer id must not be zero.", all);
        }

        [Fact]
        public async Task ASupervisorReconcilesAHeldDrawerAcceptingAShortCount()
        {
            string supervisor = NewUser("SUPERVISOR");
            string cashier = NewUser("CASHIER", location: supervisor);
            // Held with cash 50 and 140 counted, so the stored cash adjustment is 140 minus 50
            // minus 100, which is -10.
            int drawer = HeldDrawer(cashier, cash: 50m, cashCounted: 140m);
            HttpClient client = await SignIn(supervisor);
            await client.GetStringAsync("/CashDrawer/ProcessRequest/ReconcileCashDrawerSearch?irpFunction=RECONCILE_SEARCH");
            JsonElement grid = await Json(client, "/CashDrawer/bindGridView", new Dictionary<string, string>());
            // The chosen grid row is joined with '#' into the grid_argument that the select post
            // expects.
            string row = string.Join("#", grid.GetProperty("aaData").EnumerateArray().First(r => r[0].GetString() == drawer + "-" + supervisor).EnumerateArray().Select(c => c.GetString()));

            string page = await Post(client, "ReconcileCashDrawerSearch", new Dictionary<string, string> { ["grid_argument"] = row }, "GridSelect");
            Assert.Contains("<h1>Reconcile a cash drawer</h1>", page);
            Dictionary<string, string> fields = Fields(page);
            // The pay type rows are indexed, so the cash row's field prefix is found through the
            // input whose PayType value is UICSH.
            string cash = fields.First(f => f.Key.EndsWith(".PayType") && f.Value == "UICSH").Key.Replace(".PayType", "");
            // Totals are compared as whole numbers because the page may format them with decimals.
            Assert.Equal(new[] { "50", "140" }, new[] { fields[cash + ".SystemTotal"], fields[cash + ".UserTotal"] }.Select(a => decimal.Parse(a).ToString("0")));
            Assert.Contains("<td>-10.00</td>", page);

            // Reconciling with the -10 still unexplained shows the reason prompt, the difference
            // and the override login.
            string refused = await Post(client, "ReconcileCashDrawer", fields, "Reconcile");
            Assert.Contains("Enter the reason for the difference in Cash (USD).", refused);
            Assert.Contains("Cash (USD) is over or short by -10.00.", refused);
            Assert.Contains("id=\"overrideAuthenticator\"", refused);

            fields[cash + ".ReasonCode"] = "CNT";
            fields["CommentsVM1.CommentList[0].CommentTxt"] = "Ten short at the count";
            // The signed-in supervisor also serves as the override user.
            fields["overrideAuthenticatorVM.OUserName"] = supervisor;
            fields["overrideAuthenticatorVM.Password"] = "permit";
            string check = await Post(client, "ReconcileCashDrawer", fields, "Reconcile");
            Assert.Contains("<h1>Reconcile a cash drawer: check and save</h1>", check);
            Assert.Contains("<td>-10.00</td>", check);
            // The save posts the check page's fields to the view action. The drawer becomes R,
            // with an R recon row keeping the -10 and its reason.
            HttpResponseMessage saved = await client.PostAsync("/CashDrawer/ProcessRequest/ReconcileCashDrawerView", Form(Fields(check), "Reconcile"));
            Assert.Contains("Cash drawer " + drawer + " of " + cashier + " is reconciled.", await saved.Content.ReadAsStringAsync());
            Assert.Equal("R", Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = @ID", drawer));
            Assert.Equal(-10m, Scalar("SELECT ADJ_AMT FROM dbo.MV_CD_RECON_PAY_TYPE p JOIN dbo.MV_CD_RECON r ON r.RECON_ID = p.RECON_ID WHERE r.CASH_DR_ID = @ID AND r.TXN_TYPE = 'R' AND p.PAY_TYPE = 'UICSH'", drawer));
            Assert.Equal("CNT", Scalar("SELECT ADJ_REASON FROM dbo.MV_CD_RECON_PAY_TYPE p JOIN dbo.MV_CD_RECON r ON r.RECON_ID = p.RECON_ID WHERE r.CASH_DR_ID = @ID AND r.TXN_TYPE = 'R' AND p.PAY_TYPE = 'UICSH'", drawer));
        }

        [Fact]
        public async Task TheReconcileNeedsAHeldDrawerAndNoNegativeFloat()
        {
            string supervisor = NewUser("SUPERVISOR");
            string cashier = NewUser("CASHIER", location: supervisor);
            // Counted 150, so there is no difference, and only the float and the status checks can
            // fail.
            int drawer = HeldDrawer(cashier, cash: 50m, cashCounted: 150m);
            HttpClient client = await SignIn(supervisor);
            await client.GetStringAsync("/CashDrawer/ProcessRequest/ReconcileCashDrawerSearch?irpFunction=RECONCILE_SEARCH");
            JsonElement grid = await Json(client, "/CashDrawer/bindGridView", new Dictionary<string, string>());
            string row = string.Join("#", grid.GetProperty("aaData").EnumerateArray().First(r => r[0].GetString() == drawer + "-" + supervisor).EnumerateArray().Select(c => c.GetString()));
            Dictionary<string, string> fields = Fields(await Post(client, "ReconcileCashDrawerSearch", new Dictionary<string, string> { ["grid_argument"] = row }, "GridSelect"));

            fields["ClosingFloat"] = "-1";
            Assert.Contains("A closing float must not be negative.", await Post(client, "ReconcileCashDrawer", fields, "Reconcile"));
            fields["ClosingFloat"] = "100";
            // The status is changed in the database after the page was loaded, so the refusal
            // shows the status is read again at reconcile time.
            Sql("UPDATE dbo.MV_CASH_DR SET DR_STAT = 'R' WHERE CASH_DR_ID = @ID", drawer);
            Assert.Contains("Cash drawer " + drawer + " is not held: only a held drawer can be reconciled.", await Post(client, "ReconcileCashDrawer", fields, "Reconcile"));
        }

        [Fact]
        public async Task TheCashDrawerInquiryShowsADrawersTotalsItsReportAndItsReconcileInquiry()
        {
            string cashier = NewUser("CASHIER");
            // HeldDrawer with no difference: cash 50 plus float 100 counted as 150, and a cheque
            // of 25.
            int drawer = HeldDrawer(cashier, cash: 50m, cashCounted: 150m);
            HttpClient client = await SignIn(cashier);
            await client.GetStringAsync("/CashDrawer/ProcessRequest/CashDrawerInquiry?irpFunction=CASH_DR_INQUIRY");
            Assert.Contains("<td>" + drawer + "</td><td>" + cashier + "</td>", await Post(client, "CashDrawerInquiry", new Dictionary<string, string> { ["CashDrawerId"] = drawer.ToString() }, "Search"));

            string view = await Post(client, "CashDrawerInquiry", new Dictionary<string, string> { ["CashDrawerId"] = drawer.ToString() }, "Select");
            Assert.Contains("<span id=\"status\">Held</span>", view);
            Assert.Contains("<span id=\"currentBal\">150.00</span>, float <span id=\"float\">100.00</span>", view);
            Assert.Contains("<tr><td>Cash</td><td>50.00</td></tr>", view);
            Assert.Contains("<tr><td>Float</td><td>100.00</td></tr>", view);
            // The grand total of 175 is cash 50, the cheque 25 and the float 100.
            Assert.Contains("<tr><td>GRAND TOTAL</td><td>175.00</td></tr>", view);

            Dictionary<string, string> fields = Fields(view);
            Assert.Contains("UICHQ |  | 25.00", await PdfText(client, await Post(client, "CashDrawerInquiryView", fields, "CheckDetails")));
            string report = await PdfText(client, await Post(client, "CashDrawerInquiryView", fields, "CashDrawerReport"));
            // The drawer report shows the counted cash of 150, which has the float in it, and a
            // separate float line of 100.
            Assert.Contains(drawer + " | " + cashier + " | " + DateTime.Today.ToString("MM/dd/yyyy") + " | Cash | 150.00", report);
            Assert.Contains(" | Float | 100.00", report);
            string reconcile = await Post(client, "CashDrawerInquiryView", fields, "ReconcileInquiry");
            Assert.Contains("<h1>Reconcile inquiry</h1>", reconcile);
            Assert.Contains("<span id=\"initialFloat\">100.00</span>", reconcile);
            // The reconcile inquiry offers its own cheque details button, named
            // BUTTON_CHECK_DETAILS.
            Assert.Contains("UICHQ |  | 25.00", await PdfText(client, await Post(client, "ReconcileInquiryView", Fields(reconcile), "BUTTON_CHECK_DETAILS")));
        }

        [Fact]
        public async Task TheReconciledDrawersOfTheDayAreDepositedKeepingTheFloatAndTheDepositReportIsShown()
        {
            string supervisor = NewUser("SUPERVISOR");
            int drawer = ReconciledDrawer(NewUser("CASHIER", location: supervisor), supervisor);
            // A payment of no drawer (a card payment posted online, a cheque posted without one) is in no deposit.
            Sql("INSERT INTO dbo.MV_FIN_PAY (CASH_DR_ID, PAY_REF_ID, PAY_CAN) VALUES (0, 'NODR' || @ID, 1001)", drawer);
            // Cheque and card amounts of 12.34 are added on that drawerless payment. NODR must
            // then appear in neither the cheque details nor the deposit report.
            Sql("INSERT INTO dbo.MV_FIN_PAY_METHOD (FIN_TRANS_ID, PAY_TYPE, PAY_AMT, PAY_REF_NBR) SELECT FIN_TRANS_ID, t, 12.34, 'NODR' || @ID FROM dbo.MV_FIN_PAY, unnest(ARRAY['UICHQ', 'UICRD']) t WHERE PAY_REF_ID = 'NODR' || @ID", drawer);
            HttpClient client = await SignIn(supervisor);

            string page = await client.GetStringAsync("/CashDrawer/ProcessRequest/DepositCashDrawer?irpFunction=CASH_DR_DEPOSIT");
            Dictionary<string, string> fields = Fields(page);
            Assert.Equal(drawer.ToString(), fields["cashDrawerInqVOList[0].CashDrId"]);
            // The first USD deposit line is the cash of 150, which still has the float in it.
            Assert.Equal("150.00", fields["ActualDepositByPaymentTypeUs[0].TotalAmt"]);
            // Keeping an end float of 100 leaves 50 of cash to deposit. With the cheque of 25, the
            // deposit totals 75, as the report below shows.
            fields["EndFloatAmt"] = "100";
            fields["ElecDelType"] = "D";
            string cheques = await PdfText(client, await Post(client, "DepositCashDrawer", fields, "CheckDetails"));
            Assert.Contains("25.00", cheques);
            Assert.DoesNotContain("NODR", cheques);
            string check = await Post(client, "DepositCashDrawer", fields, "Proceed");
            Assert.Contains("<h1>Bank deposit: check and save</h1>", check);

            HttpResponseMessage saved = await client.PostAsync("/CashDrawer/ProcessRequest/DepositCashDrawerView", Form(Fields(check), "Proceed"));
            string home = await saved.Content.ReadAsStringAsync();
            Assert.Contains("The deposit of the business day " + DateTime.Today.ToString("MM/dd/yyyy") + " at Office " + supervisor + " has been saved.", home);
            // The saved page itself carries the report link, so the deposit report is read from
            // it.
            string report = await PdfText(client, home);
            Assert.Contains("Cash | " + supervisor + " |  | USD | 50.00", report);
            Assert.Contains("Total Deposit | " + supervisor + " |  | USD | 75.00", report);
            Assert.DoesNotContain("NODR", report);
            // The save closes the drawer (C) and the business day (C), and stores the kept float
            // on the deposit.
            Assert.Equal("C", Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = @ID", drawer));
            Assert.Equal("C", Scalar("SELECT STATUS_IND FROM dbo.MV_BUSINESS_DAY WHERE LOC_ID = @ID", supervisor));
            Assert.Equal(100m, Scalar("SELECT d.US_END_FL_AMT FROM dbo.MV_DEPOSIT d JOIN dbo.MV_CD_RECON r ON r.DEP_ID = d.DEP_ID WHERE r.CASH_DR_ID = @ID", drawer));
        }

        [Fact]
        public async Task EachReconciledDrawersPartOfTheDepositsChequeDetailsListsItsOwnCheques()
        {
            string supervisor = NewUser("SUPERVISOR");
            int[] drawers = { ReconciledDrawer(NewUser("CASHIER", location: supervisor), supervisor), ReconciledDrawer(NewUser("CASHIER", location: supervisor), supervisor) };
            // Each drawer's cheque is given the reference CQ plus its drawer id. The cheque
            // details must then list each one exactly once, not once per drawer.
            foreach (int drawer in drawers)
                Sql("UPDATE dbo.MV_FIN_PAY_METHOD SET PAY_REF_NBR = 'CQ' || @ID WHERE PAY_TYPE = 'UICHQ' AND FIN_TRANS_ID IN (SELECT FIN_TRANS_ID FROM dbo.MV_FIN_PAY WHERE CASH_DR_ID = @ID)", drawer);
            HttpClient client = await SignIn(supervisor);
            Dictionary<string, string> fields = Fields(await client.GetStringAsync("/CashDrawer/ProcessRequest/DepositCashDrawer?irpFunction=CASH_DR_DEPOSIT"));
            fields["ElecDelType"] = "D";
            string cheques = await PdfText(client, await Post(client, "DepositCashDrawer", fields, "CheckDetails"));
            foreach (int drawer in drawers)
                Assert.Single(Regex.Matches(cheques, "UICHQ \\| CQ" + drawer + " \\| 25\\.00"));
        }

        [Fact]
        public async Task TheDepositNeedsABusinessDayAFloatWithinTheCashAndADepositDateFromTheBusinessDayToToday()
        {
            string supervisor = NewUser("SUPERVISOR");
            ReconciledDrawer(NewUser("CASHIER", location: supervisor), supervisor);
            HttpClient client = await SignIn(supervisor);
            Dictionary<string, string> fields = Fields(await client.GetStringAsync("/CashDrawer/ProcessRequest/DepositCashDrawer?irpFunction=CASH_DR_DEPOSIT"));
            fields["ElecDelType"] = "D";

            // Each check starts from a copy of the page's fields with one field changed, so the
            // checks do not affect one another.
            Assert.Contains("There is no business day 01/02/2020 at Office " + supervisor + ".", await Post(client, "DepositCashDrawer", new Dictionary<string, string>(fields) { ["BusDt"] = "01/02/2020" }, "Refresh"));
            Assert.Contains("Business Date is required.", await Post(client, "DepositCashDrawer", new Dictionary<string, string>(fields) { ["BusDt"] = "" }, "Proceed"));
            Assert.Contains("End float (USD) cannot be more than $150.00.", await Post(client, "DepositCashDrawer", new Dictionary<string, string>(fields) { ["EndFloatAmt"] = "150.01" }, "Proceed"));
            // ReconciledDrawer opens today's business day, so yesterday falls before the business
            // date and is refused.
            string early = await Post(client, "DepositCashDrawer", new Dictionary<string, string>(fields) { ["DepositDt"] = DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy") }, "Proceed");
            Assert.Contains("The deposit date must be between the business date and today.", early);
            // The fields as loaded pass every check.
            Assert.Contains("<h1>Bank deposit: check and save</h1>", await Post(client, "DepositCashDrawer", fields, "Proceed"));
        }

        [Fact]
        public async Task ADepositShortOfTheReconciledTotalNeedsACommentAndASupervisorThenIsAdjustedAndDiscarded()
        {
            string supervisor = NewUser("SUPERVISOR");
            int drawer = ReconciledDrawer(NewUser("CASHIER", location: supervisor), supervisor);
            HttpClient client = await SignIn(supervisor);
            Dictionary<string, string> fields = Fields(await client.GetStringAsync("/CashDrawer/ProcessRequest/DepositCashDrawer?irpFunction=CASH_DR_DEPOSIT"));
            fields["ElecDelType"] = "D";
            fields["EndFloatAmt"] = "50";
            fields["ActualDepositByPaymentTypeUs[1].TotalAmt"] = "20";

            string refused = await Post(client, "DepositCashDrawer", fields, "Proceed");
            Assert.Contains("The USD amount deposited for Cheque is not the reconciled total.", refused);
            Assert.Contains("A Comment is required to override the errors.", refused);
            Assert.Contains("id=\"overrideAuthenticator\"", refused);
            fields["CommentsVM1.CommentList[0].CommentTxt"] = "Cheque of 5 returned";
            fields["overrideAuthenticatorVM.OUserName"] = supervisor;
            fields["overrideAuthenticatorVM.Password"] = "permit";
            string check = await Post(client, "DepositCashDrawer", fields, "Proceed");
            await client.PostAsync("/CashDrawer/ProcessRequest/DepositCashDrawerView", Form(Fields(check), "Proceed"));
            // The deposit id is read from the recon row the deposit was linked to.
            int depId = Convert.ToInt32(Scalar("SELECT DEP_ID FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = @ID AND DEP_ID IS NOT NULL", drawer));
            // The deposit keeps both amounts for the cheque line: 20 deposited against 25
            // reconciled.
            Assert.Equal(new object[] { 20m, 25m }, new[] { "TOTAL_DEPOSIT_AMT_USD", "TOTAL_RECON_AMT_USD" }.Select(c => Scalar("SELECT " + c + " FROM dbo.MV_DEPOSIT_PAY_TYPE WHERE PAY_TYPE = 'UICHQ' AND DEP_ID = @ID", depId)));
            Assert.Equal("Cheque of 5 returned", Scalar("SELECT COMMENT_TXT FROM dbo.MV_CD_COMMENT WHERE CASH_DR_ID = @ID", drawer));

            string deposits = await client.GetStringAsync("/CashDrawer/ProcessRequest/DepositCashDrawer?irpFunction=ADJUST_DISCARD_DEPOSIT");
            // The adjust and discard list carries each deposit as a grid_argument value that
            // starts with its id and '#'.
            string argument = WebUtility.HtmlDecode(Regex.Match(deposits, "name=\"grid_argument\" value=\"(" + depId + "#[^\"]+)\"").Groups[1].Value);
            Dictionary<string, string> adjust = Fields(await Post(client, "DepositCashDrawer", new Dictionary<string, string> { ["grid_argument"] = argument }, "Select"));
            Assert.Equal("20.00", adjust["ActualDepositByPaymentTypeUs[1].TotalAmt"]);
            adjust["ElecDelType"] = "D";
            adjust["ActualDepositByPaymentTypeUs[1].TotalAmt"] = "25";
            // Setting denomination row 2 to 2 bills is stored as BILL_CNT 2 for USD bill '20', as
            // asserted below.
            adjust["denomination[2].billAmt"] = "2";
            string adjusted = await Post(client, "DepositCashDrawer", adjust, "Proceed");
            Assert.Contains("<h1>Bank deposit: check and save</h1>", adjusted);
            await client.PostAsync("/CashDrawer/ProcessRequest/DepositCashDrawerView", Form(Fields(adjusted), "Proceed"));
            Assert.Equal(2, Scalar("SELECT BILL_CNT FROM dbo.MV_DEPO_DENOMINATION WHERE CURR_TYPE = 'USD' AND BILL_COIN = '20' AND DEP_ID = @ID", depId));
            Assert.Equal(25m, Scalar("SELECT TOTAL_DEPOSIT_AMT_USD FROM dbo.MV_DEPOSIT_PAY_TYPE WHERE PAY_TYPE = 'UICHQ' AND DEP_ID = @ID", depId));
            // Discard posts the adjust fields again. Saving it marks the deposit D, returns the
            // drawer to R and reopens the business day as P.
            string discard = await Post(client, "DepositCashDrawer", adjust, "Discard");
            await client.PostAsync("/CashDrawer/ProcessRequest/DepositCashDrawerView", Form(Fields(discard), "Proceed"));
            Assert.Equal("D", Scalar("SELECT DEP_STAT_IND FROM dbo.MV_DEPOSIT WHERE DEP_ID = @ID", depId));
            Assert.Equal("R", Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = @ID", drawer));
            Assert.Equal("P", Scalar("SELECT STATUS_IND FROM dbo.MV_BUSINESS_DAY WHERE LOC_ID = @ID", supervisor));
        }

        /// <summary>A drawer reconciled with cash 150 (its float 100 with it) and a cheque of 25, on today's business day of the location.</summary>
        private int ReconciledDrawer(string cashier, string location)
        {
            // Counted 150 against cash 50 and float 100, so the adjustment is 0. The H recon row
            // is then relabelled R, as a reconcile would leave it.
            int drawer = HeldDrawer(cashier, cash: 50m, cashCounted: 150m);
            Sql("UPDATE dbo.MV_CASH_DR SET DR_STAT = 'R' WHERE CASH_DR_ID = @ID", drawer);
            Sql("UPDATE dbo.MV_CD_RECON SET TXN_TYPE = 'R' WHERE CASH_DR_ID = @ID AND TXN_TYPE = 'H'", drawer);
            // ON CONFLICT DO NOTHING lets a second drawer at the same location reuse today's
            // business day without failing on the insert.
            Sql("INSERT INTO dbo.MV_BUSINESS_DAY (LOC_ID, BUS_DT) VALUES (@ID, CURRENT_DATE) ON CONFLICT DO NOTHING", location);
            return drawer;
        }

        /// <summary>
        /// A drawer of float 100 held as the hold screen stores it: the cash counted with the float in it
        /// (its difference from the system's cash and the float) and a cheque of 25, counted right.
        /// </summary>
        private int HeldDrawer(string cashier, decimal cash, decimal cashCounted)
        {
            // The cheque of 25 is always written as counted right, with an adjustment of 0.
            int drawer = OpenDrawer(cashier, 100m, ("UICSH", cash), ("UICHQ", 25m));
            Sql("UPDATE dbo.MV_CASH_DR SET DR_STAT = 'H' WHERE CASH_DR_ID = @ID", drawer);
            // The held total is the counted cash plus the cheque: 140 counted gives 165.
            int recon = Convert.ToInt32(Scalar("INSERT INTO dbo.MV_CD_RECON (CASH_DR_ID, TXN_TYPE, BANK_CODE, START_FL_AMT_USD, PAY_REC_AMT_USD) VALUES (@ID, 'H', 'FNB', 100, " + (cashCounted + 25) + ") RETURNING RECON_ID", drawer));
            // The cash adjustment is the counted cash minus the cash minus the float: 140 - 50 -
            // 100 = -10.
            Sql("INSERT INTO dbo.MV_CD_RECON_PAY_TYPE (RECON_ID, PAY_TYPE, CURRENCY_TYPE, TOT_SYS_AMT, AMT, ADJ_AMT) VALUES (@ID, 'UICSH', 'USD', " + cash + ", " + cashCounted + ", " + (cashCounted - cash - 100) + "), (@ID, 'UICHQ', 'USD', 25, 25, 0)", recon);
            return drawer;
        }

        /// <summary>The input fields of the page's (first) form with their values.</summary>
        private static Dictionary<string, string> Fields(string page)
        {
            // Every input tag in the whole page is scanned in order, and the first one of each
            // name wins. An input without a value attribute maps to an empty string.
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page, "<input[^>]*>"))
            {
                Match name = Regex.Match(input.Value, "name=\"([^\"]+)\"");
                Match value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                // form_button_Name is skipped because Form adds the button name to every post.
                if (name.Success && !fields.ContainsKey(name.Groups[1].Value) && name.Groups[1].Value != "form_button_Name")
                    fields[WebUtility.HtmlDecode(name.Groups[1].Value)] = WebUtility.HtmlDecode(value.Groups[1].Value);
            }
            return fields;
        }

        /// <summary>The text of the PDF the page links as its report.</summary>
        private static async Task<string> PdfText(HttpClient client, string page)
        {
            // The href is HTML-decoded, so an &amp; in the link becomes a plain query separator.
            // The text of all pages is joined with no separator between them.
            string url = WebUtility.HtmlDecode(Regex.Match(page, "id=\"reportLink\" href=\"([^\"]+)\"").Groups[1].Value);
            using (PdfDocument pdf = PdfDocument.Open(await client.GetByteArrayAsync(url)))
                return string.Concat(pdf.GetPages().Select(p => p.Text));
        }

        /// <summary>A new invoice (its number returned) paid in the drawer's payment within the cart, with a fee of the amount (none for 0).</summary>
        private int Invoice(int drawer, int cart, string programArea, string description, decimal fee)
        {
            // Every invoice gets account 5001 and session 11, the session the cart report shows.
            // The number comes back through RETURNING.
            int invoiceNbr = Convert.ToInt32(Scalar("INSERT INTO dbo.MCS_INVOICE (ACCOUNT_NO, SESSION_NBR, PROGRAM_AREA, DESCRIPTION, WORK_STATION_ID) VALUES (5001, 11, '" + programArea + "', '" + description + "', 'CD' || @ID) RETURNING INVOICE_NO", drawer));
            // The invoice is tied to the drawer's payment rows in the cart with an amount of 0. A
            // drawer opened without payments gets no link.
            Sql("INSERT INTO dbo.MV_INV_PAY (FIN_TRANS_ID, PAY_REF_ID, CART_ID, INV_ID, AMT) SELECT FIN_TRANS_ID, PAY_REF_ID, " + cart + ", @ID, 0 FROM dbo.MV_FIN_PAY WHERE CASH_DR_ID = " + drawer, invoiceNbr);
            // IRP fees are written as REG on GL100, and any other program area's as PMT on GL200.
            if (fee != 0)
                Sql("INSERT INTO dbo.MV_SRVC_TRANS_FEE (INV_ID, SRVC_TRANS_FEE_NM, SRVC_TRANS_GL_CD, SRVC_FEE_AMT) VALUES (@ID, '" + (programArea == "IRP" ? "REG" : "PMT") + "', '" + (programArea == "IRP" ? "GL100" : "GL200") + "', " + fee + ")", invoiceNbr);
            return invoiceNbr;
        }

        /// <summary>A new office (its id is the user's) with a user of the role, or a user at the office location.</summary>
        private string NewUser(string role, string location = null)
        {
            // The id is "T" plus 8 upper-case hex digits from a new GUID, so each test works on
            // its own office and users.
            string id = "T" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            // Only a user without a location gets a new office. Its id is the user's id and its
            // name is "Office " plus that id.
            if (location == null)
                Sql("INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME) VALUES (@ID, 'Office ' || @ID)", id);
            // The office and location both take the given location, or the user's own id.
            Sql("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_ROLE, OFFICE_ID, LOC_ID) VALUES (@ID, 'Test user', 'I', '" + role + "', @LOC, @LOC)", id, location ?? id);
            // Every user gets the password 'permit', which SignIn and the override logins use.
            Sql("INSERT INTO dbo.MV_USER_SECURITY (USER_ID, USER_PASSWORD) VALUES (@ID, 'permit')", id);
            return id;
        }

        /// <summary>An open drawer of today at the user's office with its float and one payment of the amounts by pay type.</summary>
        private int OpenDrawer(string userId, decimal floatAmount, params (string payType, decimal amount)[] payments)
        {
            // The drawer copies the user's location from MV_USER, so the user must already exist.
            // It opens with status O on the current date.
            int drawer = Convert.ToInt32(Scalar("INSERT INTO dbo.MV_CASH_DR (USER_ID, LOC_ID, BUS_DT, DR_STAT) SELECT USER_ID, LOC_ID, CURRENT_DATE, 'O' FROM dbo.MV_USER WHERE USER_ID = @ID RETURNING CASH_DR_ID", userId));
            Sql("INSERT INTO dbo.MV_CD_RECON (CASH_DR_ID, TXN_TYPE, START_FL_AMT_USD) VALUES (@ID, 'I', " + floatAmount + ")", drawer);
            if (payments.Length > 0)
            {
                // All pay types go on one payment row, referenced 'CD' plus the drawer id. Later
                // inserts find the payment through its CASH_DR_ID.
                Sql("INSERT INTO dbo.MV_FIN_PAY (CASH_DR_ID, PAY_REF_ID, PAY_CAN, PAY_NAME) VALUES (@ID, 'CD' || @ID, 1001, 'Acme Trucking')", drawer);
                foreach (var (payType, amount) in payments)
                    Sql("INSERT INTO dbo.MV_FIN_PAY_METHOD (FIN_TRANS_ID, PAY_TYPE, PAY_AMT) SELECT FIN_TRANS_ID, '" + payType + "', " + amount + " FROM dbo.MV_FIN_PAY WHERE CASH_DR_ID = @ID", drawer);
            }
            return drawer;
        }

        /// <summary>The posted count of the hold or maintain page: cash and cheque counted, nothing else.</summary>
        private static Dictionary<string, string> Count(int drawer, string userId, decimal cash, decimal cheque)
        {
            // The drawer field takes drawer-user form, and the business date is today in ISO form.
            return new Dictionary<string, string>
            {
                ["CashDrawerId"] = drawer + "-" + userId,
                ["CashDrawerUserId"] = userId,
                ["BusDt"] = DateTime.Today.ToString("yyyy-MM-dd"),
                ["MvCdReconPayTypeVMList[0].PayDesc"] = "Cash",
                ["MvCdReconPayTypeVMList[0].Total"] = cash.ToString(),
                ["MvCdReconPayTypeVMList[1].PayDesc"] = "Cheque",
                ["MvCdReconPayTypeVMList[1].SystemTotal"] = cheque.ToString(),
                ["MvCdReconPayTypeVMList[1].Total"] = cheque.ToString(),
                ["MvCdReconPayTypeVMList[0].SystemTotal"] = "50",
            };
        }

        private async Task<HttpClient> SignIn(string userId)
        {
            // Each sign-in uses a new client. WebApplicationFactory clients keep cookies and
            // follow redirects by default, so the login session carries into later requests. The
            // login response is not checked.
            HttpClient client = factory.CreateClient();
            await client.PostAsync("/Login/ProcessRequest/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["userId"] = userId, ["password"] = "permit" }));
            return client;
        }

        private static FormUrlEncodedContent Form(Dictionary<string, string> fields, string button)
        {
            // The fields are copied, so adding the button leaves the caller's dictionary unchanged
            // for reuse.
            return new FormUrlEncodedContent(new Dictionary<string, string>(fields) { ["form_button_Name"] = button });
        }

        private static async Task<string> Post(HttpClient client, string page, Dictionary<string, string> fields, string button)
        {
            HttpResponseMessage response = await client.PostAsync("/CashDrawer/ProcessRequest/" + page, Form(fields, button));
            // Redirects are followed, so OK is the status of the final page.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        private static async Task<JsonElement> Json(HttpClient client, string url, Dictionary<string, string> fields)
        {
            // No status check is made. The body is parsed as JSON directly.
            HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(fields));
            return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        }

        private void Sql(string sql, object id, string location = null)
        {
            // Runs the statement through Scalar and ignores any returned value.
            Scalar(sql, id, location);
        }

        private object Scalar(string sql, object id, string location = null)
        {
            // Each call opens its own connection from the Enterprise connection string.
            using (NpgsqlConnection connection = new NpgsqlConnection(factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("Enterprise")))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                // @ID is always bound, with its type inferred from the value, and @LOC only when a
                // location is given.
                command.Parameters.AddWithValue("ID", id);
                if (location != null)
                    command.Parameters.AddWithValue("LOC", location);
                connection.Open();
                // ExecuteScalar returns the first column of the first row, so an INSERT with
                // RETURNING gives back the new id.
                return command.ExecuteScalar();
            }
        }
    }
}
