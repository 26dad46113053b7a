using System;
using System.Net;
using System.Net.Http;
using EntUICOutbound.Standard.Service.ICommand;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>Web users' card payments at the gateways' stand-ins (stubs/Mpg, stubs/Cps), through the app's container.</summary>
    public class CardPaymentTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly IWebUserCardPaymentCommandService service;
        private readonly TestDatabase db;
        private readonly IConfiguration settings;

        public CardPaymentTests(WebApplicationFactory<Program> factory)
        {
            // The service comes from the factory's root provider, so all four tests call the same
            // app setup.
            service = factory.Services.GetRequiredService<IWebUserCardPaymentCommandService>();
            db = new TestDatabase(factory);
            settings = factory.Services.GetRequiredService<IConfiguration>();
        }

        [Fact]
        public void AnMpgInquiryTheGatewayDeclinesIsReportedAsNotPaid()
        {
            // A declined inquiry shows up only in the second result fields; it carries no auth
            // code and a zero amount.
            McsOnMpgResponseDto payment = service.updateQueryPaymentTransaction(new McsOnMpgResponseDto { TransactionId = "MPG-1", ConfirmationNbr = "C-1" }, "app-code");

            Assert.Equal(new[] { "declined", "05", "DECLINED" }, new[] { payment.Result2, payment.Code2, payment.Message2 });
            Assert.Null(payment.AuthCd);
            Assert.Equal(0m, payment.Amount);
        }

        [Fact]
        public void AnMpgRefundAsACashierComesBackDeclined()
        {
            AppErrors errors = service.getRefundForMPGCancellation(new McsOnMpgResponseDto { TransactionId = "MPG-2", Amount = 20.00m }, new SessionContext { UserId = "CASHIER1" }, "0303", "app-code");

            Assert.Equal("REFUND DECLINED", errors.getIrpError()[0].getMessage());
        }

        [Fact]
        public void AfterAMalformedRequestTheCpsGatewayStillAnswers()
        {
            // A body of "{}" must get a 400 back; the 10-second timeout stops a hung gateway from
            // stalling the test.
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                Assert.Equal(HttpStatusCode.BadRequest, client.PostAsync(settings["UtilSettings:CpsPaymentServiceUrl"] + "credit", new StringContent("{}")).Result.StatusCode);

            // Workstation WS-CPS2 keeps this credit's audit row apart from the one the next test
            // reads for WS-CPS.
            AppErrors errors = service.creditCpsPayment(new McsOnMpgResponseDto { TransactionId = "4243", Amount = 10.00m }, new SessionContext { UserId = "CASHIER1", WorkstationId = "WS-CPS2", OfficeId = "01" }, "client-1");

            // The service joins the message, status and error code with no separators, so the
            // expected text has none either.
            Assert.Equal("Credit declined.Status: DECLINEDError code: 05", errors.getIrpError()[0].getMessage());
        }

        [Fact]
        public void ACpsCreditTheGatewayDeclinesComesBackAsAnErrorAndIsAudited()
        {
            SessionContext context = new SessionContext { UserId = "CASHIER1", WorkstationId = "WS-CPS", OfficeId = "01" };

            AppErrors errors = service.creditCpsPayment(new McsOnMpgResponseDto { TransactionId = "4242", Amount = 35.50m }, context, "client-1");

            Assert.Equal("Credit declined.Status: DECLINEDError code: 05", errors.getIrpError()[0].getMessage());
            // Request and response XML are concatenated, so one Contains can check fields from
            // both; only the newest row for this workstation is read.
            string audit = (string)db.Scalar("SELECT REQUEST_XML || RESPONSE_XML FROM dbo.UICMASTER WHERE OPERATION = 'CreditPayment' AND WORK_STATION = 'WS-CPS' ORDER BY UIC_ID DESC LIMIT 1");
            // The amount must appear in the request XML with two decimals, exactly as passed in.
            Assert.Contains("<CreditAmount>35.50</CreditAmount>", audit);
            Assert.Contains("<Status>DECLINED</Status>", audit);
        }
    }
}
