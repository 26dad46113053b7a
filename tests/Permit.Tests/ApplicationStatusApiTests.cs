/*
 * Calls the application-status endpoint over HTTP with Basic credentials and a JSON query, and
 * checks the status code, the JSON body and the audit rows each call leaves. post sends one
 * request and parses the reply as JSON, query builds the body, and the fixture injected through
 * the ApplicationStatusDb collection supplies the rows and the Scalar reads that confirm values
 * against the database. One test covers the success path with two applications, one a mix of
 * results and errors, one the audit table, and the rest one rejection each.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PermitGenUtil.Resources;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// POST /api/v{version}/oo/application-status of the running permit web app (PERMIT_BASE_URL,
    /// by default http://127.0.0.1:8080), with the rows of Fixtures/ApplicationStatus.sql. The caller
    /// ASQ_API1 (password api-secret) has the function; PSUID-ASQ-1 stands for a carrier of account
    /// 940001, whose applications are 94000001 (issued, since amended) and 94000002 (submitted).
    /// </summary>
    [Collection("ApplicationStatusDb")]
    public class ApplicationStatusApiTests
    {
        /// <summary>
        /// {0} takes the version segment, which post fills in.
        /// </summary>
        private static readonly string url = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/')
            + "/api/v{0}/oo/application-status";

        private readonly ApplicationStatusDbFixture db;

        /// <summary>
        /// xUnit injects the collection's single fixture, so its SQL has run before any test here.
        /// </summary>
        public ApplicationStatusApiTests(ApplicationStatusDbFixture db)
        {
            this.db = db;
        }

        /// <summary>
        /// With null credentials no Authorization header is sent; otherwise Basic carries the
        /// base64 of the UTF-8 "user:password". The correlation id is what the audit test later
        /// searches for. Every reply is parsed as a JSON object, so a body that is not JSON throws.
        /// </summary>
        private static async Task<(HttpStatusCode Status, JObject Body)> post(string credentials, string body, string version = "1", string correlationId = null)
        {
            using (HttpClient client = new HttpClient())
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, string.Format(url, version)))
            {
                if (credentials != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
                }
                if (correlationId != null)
                {
                    request.Headers.Add("X-Correlation-Id", correlationId);
                }
                request.Content = new StringContent(body, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(request);
                return (response.StatusCode, JObject.Parse(await response.Content.ReadAsStringAsync()));
            }
        }

        private static string query(string psuid, params string[] applicationNumbers)
        {
            return new JObject(
                new JProperty("PSUID", psuid),
                new JProperty("userEmail", "carrier@example.com"),
                new JProperty("applicationNo", new JArray(applicationNumbers))).ToString();
        }

        [Fact]
        public async Task TheStatusesOfTwoApplicationsComeFromTheDatabase()
        {
            // The padded " 94000002 " still comes back as "94000002", and the results keep the
            // order of the request.
            var (status, body) = await post("ASQ_API1:api-secret", query("PSUID-ASQ-1", "94000001", " 94000002 "));

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("PSUID-ASQ-1", (string)body["PSUID"]);
            Assert.Empty((JArray)body["errors"]);
            JArray results = (JArray)body["results"];
            Assert.Equal(2, results.Count);

            // 94000001 was issued on supplement 0; the permit has since been amended, so its values
            // come from the supplement's latest history row.
            JToken issued = results[0];
            Assert.Equal("94000001", (string)issued["applicationNo"]);
            // The expected name is read from the code table's row with the highest sequence number
            // for AN03 rather than fixed in the test.
            Assert.Equal(db.Scalar("SELECT PERMIT_NAME FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = @CD ORDER BY PERMIT_SEQ_NBR DESC LIMIT 1", "CD", "AN03"), (string)issued["permitType"]);
            Assert.Equal("COMPLETED", (string)issued["applicationStatus"]);
            Assert.Equal("AN03-940001", (string)issued["permitNo"]);
            Assert.Equal("A", (string)issued["permitVCEStatus"]);
            // Both sides are turned into UTC, so the fixture's local times match whatever offset
            // the service writes.
            Assert.Equal(new DateTime(2026, 1, 5, 9, 30, 0, DateTimeKind.Local).ToUniversalTime(), DateTime.Parse((string)issued["submissionDate"]).ToUniversalTime());
            Assert.Equal(new DateTime(2026, 1, 6, 8, 0, 0, DateTimeKind.Local).ToUniversalTime(), DateTime.Parse((string)issued["issuedDate"]).ToUniversalTime());
            Assert.Equal("2026-01-06", (string)issued["startDate"]);
            Assert.Equal("2027-01-31", (string)issued["endDate"]);

            JToken submitted = results[1];
            Assert.Equal("94000002", (string)submitted["applicationNo"]);
            Assert.Equal("SUBMITTED", (string)submitted["applicationStatus"]);
            // An application not yet issued has empty strings, not nulls, in its permit fields.
            Assert.Equal("", (string)submitted["permitNo"]);
            Assert.Equal("", (string)submitted["issuedDate"]);
            Assert.Equal("", (string)submitted["startDate"]);
        }

        [Fact]
        public async Task AServiceProviderSeesWhatItFiledButNotWhatAnotherProviderFiled()
        {
            // Account 940002 authorized provider 940009 (PSUID-ASQ-SP), not 940008, who filed 94000005.
            var (status, body) = await post("ASQ_API1:api-secret", query("PSUID-ASQ-SP", "94000003", "94000005"));

            Assert.Equal(HttpStatusCode.OK, status);
            // Assert.Single also fails if the other provider's application showed up as a result.
            JToken result = Assert.Single((JArray)body["results"]);
            Assert.Equal("94000003", (string)result["applicationNo"]);
            Assert.Equal("SUBMITTED", (string)result["applicationStatus"]);
            JToken error = Assert.Single((JArray)body["errors"]);
            Assert.Equal("94000005", (string)error["applicationNo"]);
            Assert.Equal("FORBIDDEN", (string)error["errorCode"]);
            Assert.Equal(ApiMessages.ApplicationStatus_AccessDenied, (string)error["message"]);
        }

        [Fact]
        public async Task EveryRequestIsAuditedInUicMaster()
        {
            // Format N gives 32 hex digits without hyphens, unique to this run, so the LIKE
            // filters find only this test's rows.
            string okId = Guid.NewGuid().ToString("N");
            string rejectedId = Guid.NewGuid().ToString("N");
            await post("ASQ_API1:api-secret", query("PSUID-ASQ-1", "94000002"), correlationId: okId);
            // Version 2 is rejected, yet the call is still audited.
            await post("ASQ_API1:api-secret", query("PSUID-ASQ-1", "94000002"), version: "2", correlationId: rejectedId);

            // In PostgreSQL, || with a NULL yields NULL, so the expected strings need the failure
            // columns of the accepted call to hold empty strings rather than NULL.
            const string row = "SELECT INTERFACE_TYPE || '|' || OPERATION || '|' || RETURN_STATUS || '|' || FAILURE_CODE || '|' || FAILURE_REASON"
                + " || '|' || LAST_UPD_USER || '|' || OFFICE_ID FROM dbo.UICMASTER WHERE REQUEST_XML LIKE @ID AND RESPONSE_XML LIKE @ID";
            Assert.Equal("OOAPI|ApplicationStatus|0|||OOAPI|V52", db.Scalar(row, "ID", "%" + okId + "%"));
            // The rejected call still has return status 0; the 400 and its reason sit in the
            // failure columns.
            Assert.Equal("OOAPI|ApplicationStatus|0|400|BadRequest|OOAPI|V52", db.Scalar(row, "ID", "%" + rejectedId + "%"));
            // The stored response carries the HTTP status code of the accepted call.
            Assert.Contains("\"statusCode\":200", (string)db.Scalar("SELECT RESPONSE_XML FROM dbo.UICMASTER WHERE REQUEST_XML LIKE @ID", "ID", "%" + okId + "%"));
        }

        // The error paths, one each.

        [Fact]
        public async Task AnUnsupportedVersionIs400WithTheResxMessage()
        {
            // "1.0" is refused although "1" is accepted, so the version segment is matched as
            // given.
            var (status, body) = await post("ASQ_API1:api-secret", query("PSUID-ASQ-1", "94000001"), version: "1.0");

            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Equal(ApiMessages.ApplicationStatus_UnsupportedApiVersion, (string)body["message"]);
            // The second assert pins the resource's English text itself.
            Assert.Equal("The API version is not supported.", (string)body["message"]);
        }

        [Fact]
        public async Task NoAuthorizationHeaderIs401()
        {
            var (status, body) = await post(null, query("PSUID-ASQ-1", "94000001"));

            Assert.Equal(HttpStatusCode.Unauthorized, status);
            Assert.Equal(ApiMessages.ApplicationStatus_MissingAuthorizationHeader, (string)body["message"]);
        }

        [Fact]
        public async Task AnUnknownUserIs401()
        {
            var (status, body) = await post("ASQ_NOBODY:api-secret", query("PSUID-ASQ-1", "94000001"));

            Assert.Equal(HttpStatusCode.Unauthorized, status);
            Assert.Equal(ApiMessages.ApplicationStatus_InvalidUsernameOrPassword, (string)body["message"]);
        }

        [Fact]
        public async Task ACallerWithoutTheFunctionIs403()
        {
            // ASQ_NOAPI uses the same password as the accepted caller, so the 403 comes from the
            // missing function rather than the credentials.
            var (status, body) = await post("ASQ_NOAPI:api-secret", query("PSUID-ASQ-1", "94000001"));

            Assert.Equal(HttpStatusCode.Forbidden, status);
            Assert.Equal(ApiMessages.ApplicationStatus_AccessDeniedService, (string)body["message"]);
        }

        [Fact]
        public async Task APsuidWithoutUsersIs400()
        {
            var (status, body) = await post("ASQ_API1:api-secret", query("PSUID-ASQ-NONE", "94000001"));

            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Equal(ApiMessages.ApplicationStatus_UserNotFound, (string)body["message"]);
        }

        [Fact]
        public async Task ApplicationsOfAnotherAccountAre403()
        {
            var (status, body) = await post("ASQ_API1:api-secret", query("PSUID-ASQ-1", "94000003"));

            Assert.Equal(HttpStatusCode.Forbidden, status);
            Assert.Equal(ApiMessages.ApplicationStatus_RequestedApplicationsAccessDenied, (string)body["message"]);
        }

        [Fact]
        public async Task AnUnknownApplicationIs404()
        {
            // 94099999 is absent from the fixture rows, so none of the requested applications
            // exist.
            var (status, body) = await post("ASQ_API1:api-secret", query("PSUID-ASQ-1", "94099999"));

            Assert.Equal(HttpStatusCode.NotFound, status);
            Assert.Equal(ApiMessages.ApplicationStatus_NoneRequestedApplicationsFound, (string)body["message"]);
        }

        [Fact]
        public async Task AnInactiveAccountIs430()
        {
            var (status, body) = await post("ASQ_API1:api-secret", query("PSUID-ASQ-INACTIVE", "94000001"));

            // HttpStatusCode has no member for 430, so the status is compared as an int.
            Assert.Equal(430, (int)status);
            Assert.Equal(ApiMessages.ApplicationStatus_InactiveAccount, (string)body["message"]);
        }
    }
}
