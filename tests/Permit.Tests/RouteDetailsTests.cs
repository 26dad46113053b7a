/*
 * Runs the embedded route fixture script in the static constructor, then fetches the host page for
 * one '|'-separated key given in the query string. It reads labels out of the HTML with regular
 * expressions. The single test checks the stop texts in order, the stop type cells, the total
 * distance row, and labels for the application, the load's dimensions, the transponder and a
 * trailer plate.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The read-only route enquiry (UserControl/RouteDetails.ascx, placed on Test/RouteDetailsHost.aspx)
    /// against the running app (PERMIT_BASE_URL): Fixtures/RouteDetails.sql's application of account 100001.
    /// </summary>
    public class RouteDetailsTests
    {
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');

        /// <summary>
        /// If the script is not embedded under this resource name, the stream is null and the
        /// StreamReader constructor throws. That fails the type's initialization and with it the
        /// test.
        /// </summary>
        static RouteDetailsTests()
        {
            string sql;
            using (Stream stream = typeof(RouteDetailsTests).Assembly.GetManifestResourceStream("Permit.Tests.Fixtures.RouteDetails.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static string label(string html, string id)
        {
            // Returns a label's text by its control id under RouteDetails1_, or an empty string if
            // no such label is found. The id goes into the pattern unescaped, so callers can pass
            // a pattern part such as ctl\d+.
            return Regex.Match(html, "id=\"RouteDetails1_" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        [Fact]
        public async Task RouteEnquiry_ShowsTheStopsOfTheRouteLatestVersion_OriginViaDestinationAndTotal()
        {
            // The host page is fetched with a bare client, with no cookies and no login step.
            string html = await new HttpClient().GetStringAsync(baseUrl + "/Test/RouteDetailsHost.aspx?key=100001|2026|1|SN20|0|1|0|100001");

            // Collects the text cell of each grid row in order. The fourth row holds the total
            // distance rather than a stop.
            MatchCollection stops = Regex.Matches(html, "id=\"RouteDetails1_gvRouteDetails_ctl\\d+_lblRoutetext_\\d+\"[^>]*>([^<]*)<");
            Assert.Equal(new[] { "1 Haul Rd, Hamilton", "Hwy 401 and Hwy 400", "9 Depot St, Barrie", "112.5" },
                new[] { stops[0].Groups[1].Value, stops[1].Groups[1].Value, stops[2].Groups[1].Value, stops[3].Groups[1].Value });
            Assert.Equal(4, stops.Count);
            // Origin, Via Stop and Destination must appear in the page in this order.
            Assert.Matches("<td>Origin</td>[\\s\\S]*<td>Via Stop</td>[\\s\\S]*<td>Destination</td>", html);
            Assert.Equal("Total Distance (km)", label(html, "gvRouteDetails_ctl\\d+_lblRoueType_3"));
            Assert.Equal("Route Enquiry Haulage", label(html, "lblLegalName"));
            Assert.Equal("100001", label(html, "lblApplicationNbr"));
            Assert.Equal("Y", label(html, "lblViewSubmit"));
            // OPT-1 (property 153 of SN20): the load's own overall dimensions.
            Assert.Equal("3.85", label(html, "lblOverallWidth"));
            Assert.Equal("41000", label(html, "lblOverallWeight"));
            // 407 ETR travel: the transponder and plates are shown.
            Assert.Equal("T100001", label(html, "lblTransponderno"));
            Assert.Equal("TR1003", label(html, "lblTrailerPlateNo3"));
        }
    }
}
