/*
 * Calls the CVIEW carrier lookup with session contexts built by a helper and checks the result
 * against a local LETS USDOT search service that one class fixture starts once and disposes after
 * all the tests. After a lookup the tests read back the user name and password the service holds,
 * so they can check what the lookup sent.
 */
using System;
using System.Configuration;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitServiceLayer.Service;
using Stubs.LetsUsdotService;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The CVIEW carrier lookup through odowServiceLocator.getCviewService(), against the LETS USDOT
    /// stand-in served at the LetsUsdotServiceUrl setting's port.
    /// </summary>
    public class CviewServiceTests : IClassFixture<CviewServiceTests.StandIn>
    {
        public class StandIn : IDisposable
        {
            public readonly LetsUsdotSearchServiceStandIn Service =
                new LetsUsdotSearchServiceStandIn(new Uri(ConfigurationManager.AppSettings["LetsUsdotServiceUrl"]).Port);

            public void Dispose()
            {
                Service.Dispose();
            }
        }

        private readonly StandIn standIn;

        public CviewServiceTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// The password is stored encrypted, as a session holds it; the first test expects the
        /// search service to receive it as plain text.
        /// </summary>
        private static SessionContext carrier(int usdotNo, int tin)
        {
            return new SessionContext { UserId = "CLERK1", UserPass = ServiceUtil.getWelvidexEncrypted("permit"), UsdotNo = usdotNo, Tin = tin };
        }

        [Fact]
        public void ACarrierIsFoundByUsdotNumberWithTheUsersCredentials()
        {
            CViewDto found = odowServiceLocator.getCviewService().getCarrierDetailsFromCVIEW(carrier(50001, 0));

            Assert.Equal("Smith & Sons Hauling", found.LegalName);
            Assert.Equal("CLERK1", standIn.Service.LastUserName);
            Assert.Equal("permit", standIn.Service.LastPassword);
        }

        [Fact]
        public void WithoutUsdotNumberTheCarrierIsFoundByTin()
        {
            // A USDOT number of zero counts as none, so the TIN is used instead.
            Assert.Equal("50002", odowServiceLocator.getCviewService().getCarrierDetailsFromCVIEW(carrier(0, 550002)).UsdotNbr);
        }

        [Fact]
        public void AnUnknownCarrierGivesAnEmptyResult()
        {
            // An unknown carrier still returns an object, with its fields left null.
            Assert.Null(odowServiceLocator.getCviewService().getCarrierDetailsFromCVIEW(carrier(59999, 0)).LegalName);
        }
    }
}
