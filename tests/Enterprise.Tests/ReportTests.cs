/*
 * Inserts report input rows directly into the database and asks report services from the app's
 * container for the deposit statements and the credit-card payment report. Each report call
 * returns a file path. PdfText reads the PDFs' text with PdfPig, and XLWorkbook opens the workbook
 * with ClosedXML. The rows are keyed by returned ids or a random account, so the checks find this
 * run's data.
 */
using System;
using System.Linq;
using ClosedXML.Excel;
using EntServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using UglyToad.PdfPig;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>The deposit statements and the credit-card payment report, from rows the tests insert (needs the database of db/setup.sh).</summary>
    public class ReportTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;
        private readonly TestDatabase db;
        /// <summary>
        /// One session context serves every report call of a test.
        /// </summary>
        private readonly SessionContext context = new SessionContext { UserId = "cashier1", UserLanguagePref = "E" };

        public ReportTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            db = new TestDatabase(factory);
        }

        [Fact]
        public void TheCadAndUsdDepositStatementsShowTheDepositsOfTheirCurrency()
        {
            // The returned deposit id is passed to both statements and appears in the CAD total
            // line.
            int depId = (int)db.Scalar("INSERT INTO dbo.MV_DEPOSIT (LOC_ID, DEP_STAT_SEQ_NBR) VALUES ('123', 7) RETURNING DEP_ID");
            // Two CAD pay types (120.50 + 79.25 = 199.75, the CAD total) and one USD of 40.00,
            // which only the USD statement should show.
            db.Scalar("INSERT INTO dbo.MV_DEPOSIT_PAY_TYPE (DEP_ID, PAY_TYPE, CURR_TYPE, TOTAL_DEPOSIT_AMT_CAD, TOTAL_DEPOSIT_AMT_USD) VALUES (@dep, 'CICSH', 'CAD', 120.50, 0), " +
                "(@dep, 'CICHQ', 'CAD', 79.25, 0), (@dep, 'UICSH', 'USD', 0, 40.00)", "dep", depId);
            // Bill counts per currency: the 5 twenties appear in the CAD statement and its total,
            // the 4 tens in the USD total.
            db.Scalar("INSERT INTO dbo.MV_DEPO_DENOMINATION (DEP_ID, CURR_TYPE, BILL_COIN, BILL_CNT) VALUES (@dep, 'CAD', '20', 5), (@dep, 'USD', '10', 4)", "dep", depId);
            EntGenerateReport report = factory.Services.GetRequiredService<EntGenerateReport>();

            // The same call serves both statements; only the last argument chooses the currency,
            // and each returns the path of a PDF.
            string cad = PdfText(report.generateDepositForUSD(context, new DateTime(2026, 12, 11), "123", depId, "D", "", new AppErrors(), "CAD"));
            string usd = PdfText(report.generateDepositForUSD(context, new DateTime(2026, 12, 11), "123", depId, "D", "", new AppErrors(), "USD"));

            Assert.StartsWith("DepostInfoDeposit_Info", cad);
            Assert.Contains("Cash | CASHIER1 |  | CAD | 120.50", cad);
            Assert.Contains("X20 | CASHIER1 |  |  |  | 5", cad);
            Assert.Contains("Total Deposit | Initial: | Initial: |  | 199.75 | 5 | 12/11/2026 | 123 | " + depId + " | 256-421-9 | 000000123007 | 89", cad);
            // Nothing of the USD rows shows in the CAD statement.
            Assert.DoesNotContain("USD", cad);
            Assert.StartsWith("DepostInfoForUsdDeposit_Info", usd);
            Assert.Contains("Cash | CASHIER1 |  | USD | 40.00", usd);
            Assert.Contains("Total Deposit | CASHIER1 |  | USD | 40.00 | 4", usd);
        }

        [Fact]
        public void TheCreditCardPaymentReportHoldsThePaymentsOfTheSearchAsPdfOrExcel()
        {
            // A random account, so the search finds only this test's payment and the total is
            // exactly 1.
            int account = new Random().Next(100000, 999999999);
            int invoice = (int)db.Scalar("INSERT INTO dbo.MCS_INVOICE (ACCOUNT_NO, PROGRAM_AREA, INVOICE_STATUS) VALUES (@account, 'IRP', 'P') RETURNING INVOICE_NO", "account", account);
            int cart = (int)db.Scalar("INSERT INTO dbo.MV_CART (PAYER_CAN) VALUES (@account) RETURNING CART_ID", "account", account);
            db.Scalar("INSERT INTO dbo.MV_CART_INV_PAY (CART_ID, INVOICE_NBR) VALUES (@cart, @inv)", "cart", cart, "inv", invoice);
            // The pay reference 'CC' plus the invoice number ties the invoice link to the web
            // payment inserted next.
            db.Scalar("INSERT INTO dbo.MV_INV_PAY (INV_ID, PAY_REF_ID) VALUES (@inv, 'CC' || @inv)", "inv", invoice);
            db.Scalar("INSERT INTO dbo.MV_WEB_PAY (PAY_REF_ID, PAY_TYPE, PAY_STAT_IND, PAY_AMT, AUTH, CC_MASK_NBR, TRANSACTION_ID, CREATE_USERID) " +
                "VALUES ('CC' || @inv, 'CICRD', 'P', 250.40, 'A7Q1', '************4242', 'TX' || @inv, 'WEBUSER1')", "inv", invoice);
            GenerateCreditCardReport report = factory.Services.GetRequiredService<GenerateCreditCardReport>();
            // Passed by ref to both report calls; the asserts see what they hold after the Excel
            // call.
            AppErrors errors = null;
            int total = 0;
            bool found = false;

            // The PDF run ("D") narrows by the IRP program area and the Excel run ("X") by status
            // P; the inserted invoice and web payment match both.
            string pdf = PdfText(report.generateCCPaymentReport(account, DateTime.Today, DateTime.Today, "", "", new string[0], "", new[] { "IRP" }, 0, 0, "D", context, 0,
                ref errors, ref total, ref found));
            string excel = report.generateCCPaymentReport(account, DateTime.Today, DateTime.Today, "", "", new[] { "P" }, "", new string[0], 0, 0, "X", context, 0,
                ref errors, ref total, ref found);

            Assert.True(found);
            Assert.Equal(1, total);
            Assert.Contains(cart + " | " + account + " | WEBUSER1 | ", pdf);
            Assert.Contains(" | A7Q1 | ************4242 | 250.40 | CICRD | P | " + invoice + " | IRP | TX" + invoice + " | P", pdf);
            using (XLWorkbook workbook = new XLWorkbook(excel))
            {
                IXLWorksheet sheet = workbook.Worksheet(1);
                // The test's row is found by its cart id in the first column, since the sheet can
                // hold other rows.
                IXLRow row = sheet.RowsUsed().First(r => r.Cell(1).GetString() == cart.ToString());
                Assert.Equal(new[] { account.ToString(), "WEBUSER1" }, new[] { row.Cell(2).GetString(), row.Cell(3).GetString() });
                // Range(5, 6) covers columns 5 through 10: authorization, masked card, amount, pay
                // type, status and invoice, in the order of the PDF line.
                Assert.Equal(new[] { "A7Q1", "************4242", "250.40", "CICRD", "P", invoice.ToString() }, Enumerable.Range(5, 6).Select(c => row.Cell(c).GetString()));
                Assert.Contains(sheet.RowsUsed(), r => r.Cell(2).GetString() == "CIIPR" && r.Cell(3).GetString() == "IRP PRE-PAID");
            }
        }

        /// <summary>
        /// Opens the PDF at the path, joins the text of all pages in order with no separator, and
        /// disposes the document.
        /// </summary>
        private static string PdfText(string path)
        {
            using (PdfDocument pdf = PdfDocument.Open(path))
                return string.Concat(pdf.GetPages().Select(p => p.Text));
        }
    }
}
