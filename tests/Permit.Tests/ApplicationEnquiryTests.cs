/*
 * Loads an enquiry fixture into the permit database once, fetches the enquiry host page for one
 * amended application and checks the text and colour of its labels. The static constructor runs
 * the embedded SQL before the class is first used, and label pulls one element's text and inline
 * colour out of the returned HTML by its control id.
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
    /// The read-only application enquiry (UserControl/ApplicationEnquiry.ascx, placed on
    /// Test/ApplicationEnquiryHost.aspx) against the running app (PERMIT_BASE_URL):
    /// Fixtures/ApplicationEnquiry.sql's amended annual permit of account 100002.
    /// </summary>
    public class ApplicationEnquiryTests
    {
        /// <summary>
        /// The trailing slash is trimmed so appending a path that starts with '/' gives a single
        /// slash.
        /// </summary>
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');

        /// <summary>
        /// A static constructor runs at most once, before the first instance is made, so the
        /// fixture SQL is applied once; it uses the fixture's connection string and so writes to
        /// the same database.
        /// </summary>
        static ApplicationEnquiryTests()
        {
            string sql;
            using (Stream stream = typeof(ApplicationEnquiryTests).Assembly.GetManifestResourceStream("Permit.Tests.Fixtures.ApplicationEnquiry.sql"))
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

        /// <summary>The label's text and colour ("" when it has none).</summary>
        private static (string Text, string Color) label(string html, string id)
        {
            // Group 1 is the optional inline colour and group 2 the text up to the next '<'; for
            // id="ApplicationEnquiry1_lblEndDate">31/12/2026< the result is ("31/12/2026", "").
            Match match = Regex.Match(html, "id=\"ApplicationEnquiry1_" + id + "\"(?: style=\"color:(\\w+);\")?>([^<]*)<");
            // The id is the failure message, so a missing label names itself.
            Assert.True(match.Success, id);
            return (match.Groups[2].Value, match.Groups[1].Value);
        }

        [Fact]
        public async Task AmendedApplication_ShowsItsAccountAddressesContactAndPermit_ChangedFieldsInRed()
        {
            string html = await new HttpClient().GetStringAsync(baseUrl + "/Test/ApplicationEnquiryHost.aspx?key=100002|2026|1|AN20|1|1|0|100003");

            Assert.Equal("Enquiry Express", label(html, "lblLegalName").Text);
            Assert.Equal("100003", label(html, "lblApplicationNbr").Text);
            Assert.Equal("K2P 1L4", label(html, "lblPhyPostalZipCode").Text);
            Assert.Equal("PO Box 100; Ottawa; ON K2P1L5; CA", label(html, "ConlblMailingAddr").Text);
            Assert.Equal("ON - Ontario", label(html, "lblIssueJur").Text);
            Assert.Equal("(613) 555-0199", label(html, "lblBussPhConfm").Text);
            Assert.Equal("Annual Oversize", label(html, "lblPermitVCEType").Text);
            Assert.Equal("31/12/2026", label(html, "lblEndDate").Text);
            // The amendment changed the exemption code (EX1 before, in the permit's history) and nothing else.
            Assert.Equal(("EX2", "Red"), label(html, "lblExemptionCode"));
            Assert.Equal(("Y", "Black"), label(html, "lblBillingFormat"));
            Assert.Equal(("Jordan Enquirer", "Black"), label(html, "lblContactNameConfm"));
        }
    }
}
