/*
 * Starts the whole web application in memory through one shared WebApplicationFactory and checks
 * that an unauthenticated GET of the root path answers 200 with the sign-in heading in its HTML.
 */
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Enterprise.Tests
{
    public class EnterpriseAppTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public EnterpriseAppTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task RootAnswersWithTheSignInPage()
        {
            var response = await factory.CreateClient().GetAsync("/");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("<h1>Sign in</h1>", await response.Content.ReadAsStringAsync());
        }
    }
}
