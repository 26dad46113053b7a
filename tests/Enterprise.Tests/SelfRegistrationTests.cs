using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Carrier self-registration through the pages, over the database of db/setup.sh. Each
    /// test works on TINs of its own, so the tests can run again on the same database.
    /// </summary>
    public class SelfRegistrationTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private const string Search = "/SelfRegistration/ProcessRequest/SelfRegistrationSearch";
        private const string Details = "/SelfRegistration/ProcessRequest/SelfRegDetailsPage";
        private const string Review = "/SelfRegistration/ProcessRequest/SelfRegDetailsViewPage";
        private const string Queue = "/SelfRegistrationQueue/ProcessRequest/SelfRegistrationQueue";
        private static readonly Random Random = new Random();

        private readonly WebApplicationFactory<Program> factory;

        public SelfRegistrationTests(WebApplicationFactory<Program> factory)
        {
            // The test server gives requests no remote address; the public pages record it.
            this.factory = factory.WithWebHostBuilder(host => host.ConfigureServices(services => services.AddSingleton<IStartupFilter, RemoteAddress>()));
        }

        private class RemoteAddress : IStartupFilter
        {
            public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next)
            {
                return app =>
                {
                    app.Use((context, nextMiddleware) =>
                    {
                        context.Connection.RemoteIpAddress = IPAddress.Loopback;
                        return nextMiddleware();
                    });
                    next(app);
                };
            }
        }

        [Fact]
        public async Task ANewCarrierRegistersAndTheRequestIsStoredWithItsAddressesDocumentAndServiceProvider()
        {
            HttpClient carrier = factory.CreateClient();
            int tin = NewTin();

            string details = await SearchAsync(carrier, tin.ToString(), "ann@example.com");
            Assert.Contains("<h1>Registration details</h1>", details);
            string review = await ProceedDetailsAsync(carrier, details, ("INS", "insurance.pdf", "%PDF-1.4 insurance"));
            Assert.Contains("Check the details and press Proceed to submit the request.", review);
            HttpResponseMessage submitted = await carrier.PostAsync(Review, Form(review, ("form_button_Name", "Proceed")));

            Assert.Contains("Your registration request has been submitted.", await submitted.Content.ReadAsStringAsync());
            Assert.Equal("/Login/ProcessRequest/Login", submitted.RequestMessage.RequestUri.AbsolutePath);
            int uid = Scalar<int>("SELECT SELF_REG_UID1 FROM dbo.MCS_SELF_REGISTRATION WHERE TIN = @p0 AND STATUS_IND = 'P' AND BUSS_NAME = 'Ann Trucking Inc' AND REQUEST_TYPE = '1' AND CREATE_USERID = 'SELFREGEXT'", tin);
            Assert.Contains($"A registration request for TIN {tin} is already pending.", await SearchAsync(factory.CreateClient(), tin.ToString(), "ann@example.com"));
            Assert.Equal("10 Main Street|Ottawa|ON", Scalar<string>("SELECT ADDR_LINE1 || '|' || CITY || '|' || JUR FROM dbo.MCS_SELF_REG_ADDR WHERE SELF_REG_UID1 = @p0 AND ADDR_TYPE = 'P'", uid));
            Assert.Equal(100001, Scalar<int>("SELECT SRVC_PRVDR_ID FROM dbo.MCS_SELF_REG_SRVC_PROVIDER WHERE SELF_REG_UID1 = @p0", uid));
            string document = Scalar<string>("SELECT PATH || FILE_NAME FROM dbo.MCS_SELF_REG_DOC WHERE SELF_REG_UID1 = @p0 AND DOC_TYPE = 'INS'", uid);
            Assert.Equal(Path.Combine(Setting("ReportFolderPath:SelfRegistrationFilePath"), uid.ToString(), "insurance__INS.pdf"), document);
            Assert.Equal("%PDF-1.4 insurance", File.ReadAllText(document));
        }

        [Fact]
        public async Task AServiceProviderRegistersForAnExistingCustomerByAnsweringItsSecurityQuestions()
        {
            int tin = NewCustomer(permitAccount: true, irpAccount: false);
            HttpClient provider = await SignInAsync("provider1");

            string details = await SearchAsync(provider, tin.ToString(), null, ("IsServiceProvider", "true"));
            Dictionary<int, string[]> expected = new Dictionary<int, string[]>
            {
                [1] = new[] { "Existing Freight " + tin }, [2] = new[] { "toronto", "M5V2T6" }, [3] = new[] { "4165550199" }, [4] = new[] { "Existing Haul" },
            };
            List<int> asked = Regex.Matches(details, "name=\"QuestionsList\\[\\d+\\].QuestionID\"[^>]*value=\"(\\d+)\"").Select(m => int.Parse(m.Groups[1].Value)).ToList();
            Assert.InRange(asked.Count, 1, 3);
            List<(string, string)> answers = asked.SelectMany((id, i) => expected[id].Select((answer, n) => ($"QuestionsList[{i}].UserAnswer{n + 1}", answer))).ToList();
            answers.Add(("wantPermitAccount", "Y"));
            answers.Add(("form_button_Name", "Proceed"));
            string review = await (await provider.PostAsync(Details, Form(details, answers.ToArray()))).Content.ReadAsStringAsync();
            HttpResponseMessage submitted = await provider.PostAsync(Review, Form(review, ("form_button_Name", "Proceed")));

            Assert.Equal("/General/ProcessRequest/GeneralMessage", submitted.RequestMessage.RequestUri.AbsolutePath);
            int uid = Scalar<int>("SELECT SELF_REG_UID1 FROM dbo.MCS_SELF_REGISTRATION WHERE TIN = @p0 AND REQUEST_TYPE = '3' AND SRVC_PRVDR_F = 'Y' AND CONTACT_NAME = 'Eve Existing'", tin);
            Assert.Equal(asked.Count, Scalar<long>("SELECT COUNT(*) FROM dbo.MV_SELF_REG_ANSWER WHERE SELF_REG_UID1 = @p0 AND USER_ANSWER1 <> ''", uid));

            string staffView = await OpenFromQueueAsync(await SignInAsync("supervisor1"), uid);
            Assert.Equal(asked.Count, Regex.Matches(staffView, "<td class=\"match\">match</td>").Count);
        }

        [Fact]
        public async Task StaffApprovalCreatesTheCustomerFromTheRequest()
        {
            int tin = NewTin();
            int uid = NewPendingRequest(tin);
            HttpClient staff = await SignInAsync("supervisor1");

            string request = await OpenFromQueueAsync(staff, uid);
            HttpResponseMessage approved = await staff.PostAsync(Review, Form(request, ("form_button_Name", "Approve")));

            int can = Scalar<int>("SELECT CAN FROM dbo.MCS_SELF_REGISTRATION WHERE SELF_REG_UID1 = @p0 AND STATUS_IND = 'A'", uid);
            Assert.Contains($"Customer No. {can} has been created.", await approved.Content.ReadAsStringAsync());
            Assert.Equal(tin, Scalar<int>("SELECT TIN FROM dbo.MCS_CLIENT WHERE CAN = @p0 AND CLIENT_STATUS = 'A'", can));
            Assert.Equal("Queued Carriers Ltd", Scalar<string>("SELECT BUS_NAME FROM dbo.MCS_BUS_CLIENT WHERE CAN = @p0", can));
            Assert.Equal("M5V2T6", Scalar<string>("SELECT ZIP FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @p0 AND ADDR_TYPE = 'P'", can));
            HttpResponseMessage again = await staff.PostAsync(Review, Form(request, ("form_button_Name", "Approve")));
            Assert.Contains($"Registration request {uid} is not pending.", await again.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task RejectionNeedsACommentWhichIsStoredWithTheRejection()
        {
            int uid = NewPendingRequest(NewTin());
            HttpClient staff = await SignInAsync("supervisor1");
            string request = await OpenFromQueueAsync(staff, uid);

            string refused = await (await staff.PostAsync(Review, Form(request, ("form_button_Name", "Reject")))).Content.ReadAsStringAsync();
            Assert.Contains("Enter a comment to reject the request.", refused);
            Assert.Equal("P", Scalar<string>("SELECT STATUS_IND FROM dbo.MCS_SELF_REGISTRATION WHERE SELF_REG_UID1 = @p0", uid));

            await staff.PostAsync(Review, Form(request, ("form_button_Name", "Reject"), ("commentsVM5.CommentList[0].CommentTxt", "Insurance certificate missing")));
            Assert.Equal("R", Scalar<string>("SELECT STATUS_IND FROM dbo.MCS_SELF_REGISTRATION WHERE SELF_REG_UID1 = @p0", uid));
            Assert.Equal("Insurance certificate missing|SUPERVISOR1", Scalar<string>(
                "SELECT COMMENT_TXT || '|' || LAST_UPD_USERID FROM dbo.MCS_COMMENTS WHERE KEY_VALUE = @p0 AND KEY_TYPE = 'SELFREG' AND COMMENT_TYPE = 'SLFREJ'", uid.ToString()));
        }

        [Fact]
        public async Task StaffDownloadAnUploadedDocumentOfARequest()
        {
            int uid = NewPendingRequest(NewTin());
            string folder = Path.Combine(Setting("ReportFolderPath:SelfRegistrationFilePath"), uid.ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "articles__ART.pdf", "%PDF-1.4 articles");
            Execute("INSERT INTO dbo.MCS_SELF_REG_DOC (SELF_REG_UID1, DOC_TYPE, PATH, FILE_NAME, LAST_UPD_TS) VALUES (@p0, 'ART', @p1, 'articles__ART.pdf', CURRENT_TIMESTAMP)", uid, folder);
            HttpClient staff = await SignInAsync("supervisor1");

            string args = Regex.Match(await OpenFromQueueAsync(staff, uid), "class=\"document\" data-args=\"([^\"]+)\"").Groups[1].Value;
            string answer = await (await staff.PostAsync("/SelfRegistration/downloadDocument", new FormUrlEncodedContent(new Dictionary<string, string> { ["args"] = args }))).Content.ReadAsStringAsync();
            HttpResponseMessage document = await staff.GetAsync(Regex.Match(answer, "\"url\":\"([^\"]+)\"").Groups[1].Value);

            Assert.Equal("application/pdf", document.Content.Headers.ContentType.MediaType);
            Assert.Equal("%PDF-1.4 articles", await document.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TheSearchRefusesAPendingTinAnExistingCustomerAndAForeignRecaptchaToken()
        {
            HttpClient carrier = factory.CreateClient();
            int pending = NewTin();
            NewPendingRequest(pending);
            int customer = NewCustomer(permitAccount: true, irpAccount: false);

            Assert.Contains($"A registration request for TIN {pending} is already pending.", await SearchAsync(carrier, pending.ToString(), "bob@example.com"));
            Assert.Contains($"TIN is already registered: {{Account No.: ", await SearchAsync(carrier, customer.ToString(), "bob@example.com"));
            Assert.Contains("USDOT No. 7654321 does not belong to TIN", await SearchAsync(carrier, customer.ToString(), "bob@example.com", ("UsdotNbr", "7654321")));

            string page = await carrier.GetStringAsync(Search);
            Assert.Contains("Confirm that you are not a robot.", await (await carrier.PostAsync(Search, Form(page, ("g-Recaptcha-Response", "made.up.token"),
                ("Tin", NewTin().ToString()), ("EmailAddr", "bob@example.com"), ("ReEnterEmailAddr", "bob@example.com"), ("form_button_Name", "Proceed")))).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task AServiceProviderReachesTheDetailsOfACustomerThatHasOnlyAnIrpAccount()
        {
            int tin = NewCustomer(permitAccount: false, irpAccount: true);

            string details = await SearchAsync(await SignInAsync("provider1"), tin.ToString(), null, ("IsServiceProvider", "true"));

            Assert.Contains("<h1>Registration details</h1>", details);
            Assert.Contains("name=\"RegistrationRequestType\" type=\"hidden\" value=\"3\"", details);
        }

        [Fact]
        public async Task TheDetailsAreCheckedBeforeTheReview()
        {
            HttpClient carrier = factory.CreateClient();
            string details = await SearchAsync(carrier, NewTin().ToString(), "cy@example.com");

            string page = await ProceedDetailsAsync(carrier, details, ("INS", "insurance.exe", "MZ"),
                ("InsExpDt", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy")), ("CombLiability", "500000"), ("Addressess[0].AddrLine1", "P.O. Box 12"),
                ("Addressess[0].City", "Hamilton"), ("wantPermitAccount", "N"));

            Assert.Contains("The insurance Expiration Date must be after today.", page);
            Assert.Contains("Combined Single Limit Liability must be between 1000000 and 999999999.99.", page);
            Assert.Contains("POBOX is not allowed in Street 1 of the Physical Address.", page);
            Assert.Contains("The postal code, city and county do not match. [Physical Address]", page);
            Assert.Contains("Choose at least one account.", page);
            Assert.Contains("Only JPG, JPEG, PDF, GIF, BMP and PNG files can be uploaded.", page);
            Assert.Contains("<h1>Registration details</h1>", page);

            string blankStreet = await ProceedDetailsAsync(carrier, page, ("INS", "insurance.pdf", "%PDF-1.4 insurance"),
                ("Addressess[0].AddrLine1", ""), ("wantPermitAccount", "N"));
            Assert.Contains("Choose at least one account.", blankStreet);
        }

        private async Task<string> SearchAsync(HttpClient client, string tin, string email, params (string, string)[] more)
        {
            string page = await client.GetStringAsync(Search);
            List<(string, string)> fields = new List<(string, string)> { ("Tin", tin), ("EmailAddr", email), ("ReEnterEmailAddr", email), ("form_button_Name", "Proceed") };
            fields.AddRange(more);
            return await (await client.PostAsync(Search, Form(page, fields.ToArray()))).Content.ReadAsStringAsync();
        }

        /// <summary>The details page's Proceed with a new carrier's details (fields override them) and one upload.</summary>
        private static async Task<string> ProceedDetailsAsync(HttpClient client, string details, (string code, string name, string text) upload, params (string, string)[] fields)
        {
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                ["BussName"] = "Ann Trucking Inc", ["BussType"] = "O", ["RegType"] = "B", ["CredLangPref"] = "E", ["ContactName"] = "Ann Driver",
                ["EmailAddr"] = "ann@example.com", ["BusPhone"] = "6135551234", ["Addressess[0].AddrLine1"] = "10 Main Street", ["Addressess[0].City"] = "Ottawa",
                ["Addressess[0].County"] = "Carleton", ["Addressess[0].Jur"] = "ON", ["Addressess[0].Zip"] = "K1A 0B1", ["Addressess[0].Country"] = "CAN",
                ["Addressess[1].Jur"] = "", ["InsCompanyName"] = "Safe Insurance", ["InsPolicyNbr"] = "P-123",
                ["InsExpDt"] = DateTime.Today.AddYears(1).ToString("MM/dd/yyyy"), ["CombLiability"] = "2000000", ["wantPermitAccount"] = "Y",
                ["wantIRPAccount"] = "N", ["wantIntrastateAccount"] = "N", ["SelfRegDocList[0].DocType"] = upload.code, ["SelfRegDocList[0].DocDesc"] = "Certificate of insurance",
                ["ServiceProviderDetList[0].SrvcPrvdrId"] = "100001", ["ServiceProviderDetList[0].SrvcName"] = "Pat Permit Services", ["form_button_Name"] = "Proceed",
            };
            foreach ((string name, string value) in fields)
                values[name] = value;
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach ((string name, string value) in Fields(details).Where(h => !values.ContainsKey(h.Item1)).Concat(values.Select(v => (v.Key, v.Value))))
                form.Add(new StringContent(value), name);
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(upload.text)), "UploadFile_" + upload.code, upload.name);
            return await (await client.PostAsync(Details, form)).Content.ReadAsStringAsync();
        }

        private static async Task<string> OpenFromQueueAsync(HttpClient staff, int uid)
        {
            Assert.Contains($"value=\"{uid}\">Open</button>", await staff.GetStringAsync(Queue));
            return await (await staff.PostAsync(Queue, new FormUrlEncodedContent(new Dictionary<string, string> { ["selfRegUid"] = uid.ToString() }))).Content.ReadAsStringAsync();
        }

        private async Task<HttpClient> SignInAsync(string userId)
        {
            HttpClient client = factory.CreateClient();
            await client.PostAsync("/Login/ProcessRequest/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["userId"] = userId, ["password"] = "permit" }));
            return client;
        }

        /// <summary>The page's fields as a browser posts them after the page's script has run, with the given fields set.</summary>
        private static FormUrlEncodedContent Form(string page, params (string name, string value)[] fields)
        {
            List<(string, string)> posted = Fields(page).Where(h => !fields.Any(f => f.name == h.Item1)).ToList();
            return new FormUrlEncodedContent(posted.Concat(fields.Where(f => f.value != null)).Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)));
        }

        /// <summary>
        /// enterprise.js disables the fields DisableProp names, not their hidden copies; the search and details
        /// pages enable them again on submit, the review page does not.
        /// </summary>
        private static IEnumerable<(string, string)> Fields(string page)
        {
            string[] disabled = page.Contains("find(':disabled').prop('disabled', false)") ? new string[0]
                : Attribute(Regex.Match(page, "<input [^>]*name=\"DisableProp\"[^>]*>").Value, "value").Split(',');
            foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
            {
                string name = Attribute(input.Value, "name"), type = Attribute(input.Value, "type");
                bool unchecked_ = (type == "checkbox" || type == "radio") && !input.Value.Contains("checked=");
                if (name != "" && name != "__RequestVerificationToken" && type != "file" && type != "submit" && !unchecked_ && (type == "hidden" || !disabled.Contains(name)))
                    yield return (name, Attribute(input.Value, "value"));
            }
            foreach (Match select in Regex.Matches(page, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                if (disabled.Contains(WebUtility.HtmlDecode(select.Groups[1].Value)))
                    continue;
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                yield return (WebUtility.HtmlDecode(select.Groups[1].Value), WebUtility.HtmlDecode((option.Success ? option : Regex.Match(select.Groups[2].Value, "value=\"([^\"]*)\"")).Groups[1].Value));
            }
        }

        private static string Attribute(string element, string name)
        {
            return WebUtility.HtmlDecode(Regex.Match(element, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        private static int NewTin()
        {
            lock (Random)
                return Random.Next(700000000, 799999999);
        }

        /// <summary>An active carrier (USDOT 1234567) with a physical address in Toronto, and its accounts.</summary>
        private int NewCustomer(bool permitAccount, bool irpAccount)
        {
            int tin = NewTin();
            int can = Scalar<int>("INSERT INTO dbo.MCS_CLIENT (CAN, TIN, USDOT_NBR, CLIENT_TYPE, CLIENT_STATUS, REG_TYPE, CARRIER_TYPE, CRED_LANG_PREF)"
                + " VALUES (nextval('dbo.MCS_CAN_SEQ'), @p0, 1234567, 'C', 'A', 'B', 'C', 'E') RETURNING CAN", tin);
            Execute("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME, DBA_NAME, CONTACT_NAME, EMAIL_ID, BUS_PHONE) VALUES (@p0, @p1, 'Existing Haul', 'Eve Existing', 'eve@example.com', '4165550199')",
                can, "Existing Freight " + tin);
            Execute("INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTY, COUNTRY) VALUES (@p0, 'P', '5 Front Street', 'TORONTO', 'ON', 'M5V2T6', 'TORONTO', 'CAN')", can);
            if (permitAccount)
                Execute("INSERT INTO coo.MCS_OD_ACCOUNT (ACCOUNT_NBR) VALUES (@p0)", can);
            if (irpAccount)
                Execute("INSERT INTO dbo.IRP_ACCOUNT (ACCOUNT_NBR, AC_STATUS_IND) VALUES (@p0, 'A')", can);
            return tin;
        }

        /// <summary>A new carrier's pending request with its physical address.</summary>
        private int NewPendingRequest(int tin)
        {
            int uid = Scalar<int>("INSERT INTO dbo.MCS_SELF_REGISTRATION (TIN, BUSS_NAME, BUSS_TYPE, REG_TYPE, REQUEST_TYPE, CRED_LANG_PREF, CONTACT_NAME, EMAIL_ADDR, BUS_PHONE,"
                + " INS_COMPANY_NAME, INS_POLICY_NBR, INS_EXP_DT, COMB_LIABILITY, SRVC_PRVDR_F, STATUS_IND, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID)"
                + " VALUES (@p0, 'Queued Carriers Ltd', 'O', 'B', '1', 'E', 'Quinn Queue', 'quinn@example.com', '4165550123', 'Safe Insurance', 'P-9',"
                + " CURRENT_DATE + 365, 2000000, 'N', 'P', CURRENT_TIMESTAMP, 'SELFREGEXT', CURRENT_TIMESTAMP, 'SELFREGEXT') RETURNING SELF_REG_UID1", tin);
            Execute("INSERT INTO dbo.MCS_SELF_REG_ADDR (SELF_REG_UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, CNTY, COUNTRY, LAST_UPD_TS)"
                + " VALUES (@p0, 'P', '9 Queen Street', 'TORONTO', 'ON', 'M5V2T6', 'TORONTO', 'CAN', CURRENT_TIMESTAMP)", uid);
            return uid;
        }

        private string Setting(string key)
        {
            return factory.Services.GetRequiredService<IConfiguration>()[key];
        }

        private T Scalar<T>(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(Setting("ConnectionStrings:Enterprise")))
            using (NpgsqlCommand command = Command(connection, sql, values))
            {
                connection.Open();
                object value = command.ExecuteScalar();
                Assert.True(value != null && value != DBNull.Value, "no row: " + sql);
                return (T)value;
            }
        }

        private void Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(Setting("ConnectionStrings:Enterprise")))
            using (NpgsqlCommand command = Command(connection, sql, values))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("p" + i, values[i]);
            return command;
        }
    }
}
