/*
 * Sends one GET to the app's error page and checks that it returns OK with a session number shown
 * in its label.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// Against the running permit web app (009_WebApp/permit-web.sh start); its address comes from
    /// PERMIT_BASE_URL, by default http://127.0.0.1:8080.
    /// </summary>
    public class PermitWebAppTests
    {
        /// <summary>
        /// Only a missing variable falls back to the default; an empty one is kept.
        /// </summary>
        private static readonly string baseUrl = Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080";

        [Fact]
        public async Task ErrorPageShowsTheSessionId()
        {
            using (HttpClient client = new HttpClient())
            {
                // TrimEnd drops trailing slashes, so "host/" and "host" both give one slash before
                // the page.
                HttpResponseMessage response = await client.GetAsync(baseUrl.TrimEnd('/') + "/ErrorPage.aspx");
                string html = await response.Content.ReadAsStringAsync();

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The label text must be one or more digits or uppercase letters; an empty label
                // or lowercase text fails.
                Assert.Matches("<span id=\"SessionNoLbl\">[0-9A-Z]+</span>", html);
            }
        }
    }
}
