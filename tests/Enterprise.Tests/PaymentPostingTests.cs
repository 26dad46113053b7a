/*
 * Tests posting a payment through the payment command service taken from the app's container, then
 * read the resulting rows back with SQL. Each test first sets up an unpaid IFTA invoice with
 * NewIftaInvoice. That method inserts the invoice, service transaction, fee line, cart and link
 * rows under a random session, account and pay reference. Post then builds the DTOs, works out any
 * overpayment credit and calls insertUpdatePaymentTables. The asserts query by invoice number, by
 * pay reference, or by the financial transaction found through that reference.
 */
using System;
using System.Collections.Generic;
using EntServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>PaymentCommandService.insertUpdatePaymentTables through the app's container (needs the database of db/setup.sh).</summary>
    public class PaymentPostingTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// Shared by every test of the class through xUnit's class fixture; Post resolves the
        /// service from its container.
        /// </summary>
        private readonly WebApplicationFactory<Program> factory;
        /// <summary>
        /// Runs the tests' setup and check SQL against the app's database; each call takes the SQL
        /// followed by name, value pairs for its parameters.
        /// </summary>
        private readonly TestDatabase db;

        public PaymentPostingTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            db = new TestDatabase(factory);
        }

        [Fact]
        public void ACashPaymentOfAnIftaInvoicePaysItDistributesItToGlCodesAndKeepsTheOverpaymentAsCredit()
        {
            Payment payment = NewIftaInvoice(100.00m);

            // 120 paid against 100 due with a zero refund leaves 20 over, which Post turns into
            // one available credit row.
            AppErrors errors = Post(payment, 120.00m, new McsRefundTransDto());

            Assert.Equal(0, errors.size());
            // The financial transaction created by the post is found through the pay reference
            // linked in NewIftaInvoice, and the later checks key on it.
            int finTransId = (int)db.Scalar("SELECT FIN_TRANS_ID FROM dbo.MV_FIN_PAY WHERE PAY_REF_ID = @ref", "ref", payment.PayRefId);
            Assert.Equal("P", db.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NO = @inv", "inv", payment.InvoiceNo));
            Assert.Equal("P", db.Scalar("SELECT INV_PAY_STAT FROM dbo.MV_INV_PAY WHERE INV_ID = @inv", "inv", payment.InvoiceNo));
            Assert.Equal(120.00m, db.Scalar("SELECT PAY_AMT FROM dbo.MV_FIN_PAY_METHOD WHERE FIN_TRANS_ID = @fin AND PAY_TYPE = 'CICSH'", "fin", finTransId));
            // Ordered by GL code so the aggregated string is stable: cash is booked as -120.00,
            // the 20.00 overpayment goes to the credit code and the 100.00 fee to IFTAF, summing
            // to zero.
            Assert.Equal("1000-CASH:-120.00 2300-CREDIT:20.00 IFTAF:100.00", db.Scalar("SELECT string_agg(GL_CD || ':' || SRVC_FEE_AMT, ' ' ORDER BY GL_CD) " +
                "FROM dbo.MV_TRANS_FEE_DIST WHERE FIN_TRANS_ID = @fin", "fin", finTransId));
            // The 20.00 paid over the amount due is held as available credit.
            Assert.Equal("AVL 20.00 PACOL", db.Scalar("SELECT ESCROW_STAT_IND || ' ' || CR_AMT_CUR || ' ' || ESCROW_REASON FROM dbo.MV_CUST_CR_ESCROW WHERE FIN_TRANS_ID = @fin", "fin", finTransId));
        }

        [Fact]
        public void ARefundIsPendingAboveTheMinimumRefundAmountAndDeniedAtOrBelowIt()
        {
            Payment large = NewIftaInvoice(100.00m);
            Payment small = NewIftaInvoice(100.00m);

            // 150 - 100 due - 50 refund and 105 - 100 - 5 both leave nothing over, so neither post
            // adds a credit row and only the refund amount differs.
            Post(large, 150.00m, new McsRefundTransDto { RefundMCad = 50.00m });
            Post(small, 105.00m, new McsRefundTransDto { RefundMCad = 5.00m });

            // The two outcomes bound the minimum refund amount: it is at least 5.00 and below
            // 50.00.
            Assert.Equal("PEN 50.00", db.Scalar("SELECT REFUND_STATUS_IND || ' ' || REFUND_M_CAD FROM dbo.MCS_REFUND_TRANS WHERE ESCROW_NBR = @inv", "inv", large.InvoiceNo));
            Assert.Equal("DEN 5.00", db.Scalar("SELECT REFUND_STATUS_IND || ' ' || REFUND_M_CAD FROM dbo.MCS_REFUND_TRANS WHERE ESCROW_NBR = @inv", "inv", small.InvoiceNo));
        }

        [Fact]
        public void APayTypeSplitOverTwoGlCodesIsBookedToEachOfThem()
        {
            Payment payment = NewIftaInvoice(100.00m);
            // A pay type of its own, so the two GL rows inserted next apply only to this test's
            // payment.
            string payType = "T" + new Random().Next(1000, 9999);
            // Shares of 0.75 and 0.25 of the 100.00 paid give -75.00 to 1100-A and -25.00 to
            // 1100-B, as asserted below.
            db.Scalar("INSERT INTO dbo.CD_GL_CODE_SRVC_TYPE (SRVC_FEE_TYPE, GL_CD, DIST_PERCENTAGE) VALUES (@type, '1100-A', 0.75), (@type, '1100-B', 0.25)", "type", payType);

            Post(payment, 100.00m, new McsRefundTransDto(), payType);

            // Filtering on the test's pay type leaves out the other distribution rows of the same
            // transaction, such as the IFTAF fee.
            Assert.Equal("1100-A:-75.00 1100-B:-25.00", db.Scalar("SELECT string_agg(d.GL_CD || ':' || d.SRVC_FEE_AMT, ' ' ORDER BY d.GL_CD) FROM dbo.MV_TRANS_FEE_DIST d " +
                "JOIN dbo.MV_FIN_PAY p ON p.FIN_TRANS_ID = d.FIN_TRANS_ID WHERE p.PAY_REF_ID = @ref AND d.SRVC_FEE_TYPE = @type", "ref", payment.PayRefId, "type", payType));
        }

        /// <summary>
        /// Keys of one set-up invoice, carried from NewIftaInvoice to Post and to the asserts.
        /// </summary>
        private class Payment
        {
            public int InvoiceNo;
            public int SessionNbr;
            public int CartId;
            public int Can;
            public string PayRefId;
        }

        /// <summary>An IFTA invoice with its unpaid fee (IFTAF), in a cart, with its share of the payment to come.</summary>
        private Payment NewIftaInvoice(decimal amount)
        {
            // Random session and account numbers and a fresh GUID pay reference keep each
            // invoice's rows apart from other tests and from earlier runs on the same database.
            Payment payment = new Payment { SessionNbr = new Random().Next(100000, 999999999), Can = new Random().Next(100000, 999999999), PayRefId = Guid.NewGuid().ToString("N") };
            payment.InvoiceNo = (int)db.Scalar("INSERT INTO dbo.MCS_INVOICE (ACCOUNT_NO, DESCRIPTION, PROGRAM_AREA, PROGRAM_TXN, INVOICE_AMT_DUE_CAD, SESSION_NBR) " +
                "VALUES (@can, 'IFTA;LICENCE', 'IFTA', 'LICENCE', @amount, @session) RETURNING INVOICE_NO", "can", payment.Can, "amount", amount, "session", payment.SessionNbr);
            db.Scalar("INSERT INTO dbo.MV_SRVC_TRANS (SESSION_NBR, ACCOUNT_NBR, TRANS_STATUS, LAST_UPD_TS) VALUES (@session, @can, 'A', CURRENT_TIMESTAMP)", "session", payment.SessionNbr, "can", payment.Can);
            // The unpaid fee of the session, which the first test expects the post to distribute
            // as IFTAF:100.00.
            db.Scalar("INSERT INTO dbo.MV_TRANS_FEE_DIST (GL_CD, SRVC_FEE_TYPE, SRVC_FEE_AMT, SESSION_NBR) VALUES ('IFTAF', 'IFTAF', @amount, @session)", "amount", amount, "session", payment.SessionNbr);
            payment.CartId = (int)db.Scalar("INSERT INTO dbo.MV_CART (PAYER_CAN) VALUES (@can) RETURNING CART_ID", "can", payment.Can);
            db.Scalar("INSERT INTO dbo.MV_CART_INV_PAY (CART_ID, INVOICE_NBR, CART_PAY_AMT_CAD) VALUES (@cart, @inv, @amount)", "cart", payment.CartId, "inv", payment.InvoiceNo, "amount", amount);
            // Links the invoice to the same pay reference that Post passes in MvFinPayDto.
            db.Scalar("INSERT INTO dbo.MV_INV_PAY (INV_ID, PAY_REF_ID) VALUES (@inv, @ref)", "inv", payment.InvoiceNo, "ref", payment.PayRefId);
            return payment;
        }

        /// <summary>Posts a payment (CAD cash unless told) of the invoice; what is paid over the amount due and the refund is kept as the customer's credit.</summary>
        private AppErrors Post(Payment payment, decimal paid, McsRefundTransDto refund, string payType = "CICSH")
        {
            // A new scope per post, so scoped services are created fresh for each call and
            // disposed with it.
            using (IServiceScope scope = factory.Services.CreateScope())
            {
                IPaymentCommandService service = scope.ServiceProvider.GetRequiredService<IPaymentCommandService>();
                EntInvoiceDto invoice = new EntInvoiceDto { InvoiceNo = payment.InvoiceNo, AccountNo = payment.Can, Description = "IFTA;LICENCE", ProgramArea = "IFTA", ProgramTxn = "LICENCE",
                    InvoiceAmtDueCad = 100.00m, SessionNbr = payment.SessionNbr };
                MvFinPayDto finPay = new MvFinPayDto { PayRefId = payment.PayRefId, PayCan = payment.Can, SessionNbr = payment.SessionNbr, LastUpdUserid = "CASHIER1" };
                // Overpayment left after the amount due and the refund, e.g. 120 - 100 - 0 = 20;
                // zero or less yields an empty credit list.
                decimal over = paid - invoice.InvoiceAmtDueCad - refund.RefundMCad;
                List<MvCustCrEscrowDto> credit = over <= 0 ? new List<MvCustCrEscrowDto>() : new List<MvCustCrEscrowDto>
                {
                    new MvCustCrEscrowDto { Can = payment.Can, AppType = "IFTA", EscrowPayType = "CICSH", EscrowStatInd = Constants.paymentStatusInd.AVIALABLE, CrAmtCur = over,
                        CartId = payment.CartId.ToString(), CreateUserid = "CASHIER1", LastUpdUserid = "CASHIER1" }
                };
                SessionContext context = new SessionContext { UserId = "CASHIER1", UserType = "I", IsInternal = true, OfficeId = "01", WorkstationId = "WS1", CartId = payment.CartId };
                // One payment method carries the whole amount paid, alongside the cart, invoice
                // and refund; the returned errors are what the first test expects to be empty.
                return service.insertUpdatePaymentTables(finPay, new List<MvFinPayMethodDto> { new MvFinPayMethodDto { PayType = payType, PayAmt = paid } }, null, credit, null,
                    new MvCartDto { CartId = payment.CartId, PayerCan = payment.Can }, 0, invoice.InvoiceAmtDueCad, context, new List<MvTransFeeDistDto>(),
                    new List<EntInvoiceDto> { invoice }, null, null, 0, refund, null, null, null, false, new List<LcsCreditCardDto>());
            }
        }
    }
}
