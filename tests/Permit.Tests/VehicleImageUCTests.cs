using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The vehicle drawing control (LoadDimension/VehicleImageUC.ascx) in its test host page.
    /// </summary>
    public class VehicleImageUCTests
    {
        [Fact]
        public async Task TheDrawingValuesOfTheFirstRequestAreKeptAcrossPostBacks()
        {
            string url = HomeTests.baseUrl + "/Test/VehicleImageUCHost.aspx";
            using (HttpClient browser = HomeTests.newBrowser())
            {
                string first = await (await browser.GetAsync(url)).Content.ReadAsStringAsync();
                string postedBack = await BridgeWegCalTests.submit(browser, url, first, "PostBackBtn", "Post back");
                foreach (string html in new[] { first, postedBack })
                {
                    Assert.Contains("<param name=\"flashvars\" value=\"axles=3&amp;spread=40.5\" />", html);
                    Assert.Contains("<script type=\"text/javascript\">drawVehicle('truck', 3);</script>", html);
                }
            }
        }
    }
}
