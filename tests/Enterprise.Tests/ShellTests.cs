/*
 * Drives the Enterprise web app in memory, posting forms the way a browser would and reading back
 * the HTML. Sign-in state lives in the cookies each client keeps. A request made later on a
 * signed-in client is signed in, and a fresh client starts signed out. The URL cipher is checked
 * against a token read out of the signed-in home page, using the key from the app's own
 * configuration. It is also checked on its own.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>The Enterprise app's shell: sign-in (needs the database of db/setup.sh), the page dispatch, the URL encryption.</summary>
    public class ShellTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// IClassFixture gives this class one factory, so every test here shares one running app
        /// and its services. Each test builds its own client, so sign-in state does not carry from
        /// one test to another.
        /// </summary>
        private readonly WebApplicationFactory<Program> factory;

        public ShellTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task SignInWithTheRightPasswordOpensTheHomePageWithATokenForThePermitApp()
        {
            HttpResponseMessage response = await SignIn(factory.CreateClient(), "cashier1", "permit");

            string page = await response.Content.ReadAsStringAsync();
            // The client follows redirects, so RequestMessage is the last request made. A good
            // sign-in is posted to the login path but ends on /General.
            Assert.Equal("/General", response.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("<h1>Home</h1>", page);
            Assert.Contains("CASHIER1 (CASHIER)", page);
            Assert.Contains("href=\"/CashDrawer/ProcessRequest/CashDrawerHold?irpFunction=CASH_DRAWER_HOLD\"", page);

            Match link = Regex.Match(page, "href=\"http://127.0.0.1:8080/ODOWEnterprise.aspx\\?MCSToken=([A-Za-z0-9_-]+)\"");
            Assert.True(link.Success, "no link to the permit app");
            string key = factory.Services.GetRequiredService<IConfiguration>()["UtilSettings:UrlEncryptionKey"];
            string[] token = UrlCipher.decrypt(key, link.Groups[1].Value).Split('|');
            Assert.Equal("CASHIER1", token[0]);
            // The token decrypts to the user id and a tick count, split by a bar. The ticks are
            // read as a UTC time. The zero-to-one-minute range requires the token to have been
            // issued during this test and not stamped ahead of the clock.
            Assert.InRange(DateTime.UtcNow - new DateTime(long.Parse(token[1]), DateTimeKind.Utc), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        [Fact]
        public async Task SignInWithAWrongPasswordStaysOnTheSignInPageSignedOut()
        {
            HttpClient client = factory.CreateClient();
            HttpResponseMessage response = await SignIn(client, "cashier1", "wrong");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("The user id or password is not correct.", await response.Content.ReadAsStringAsync());
            // A new GET on the same client still shows the sign-in form, so the failed attempt
            // left no signed-in state behind.
            Assert.Contains("<h1>Sign in</h1>", await client.GetStringAsync("/General"));
        }

        [Fact]
        public async Task SigningOutEndsTheSession()
        {
            HttpClient client = factory.CreateClient();
            string home = await (await SignIn(client, "cashier1", "permit")).Content.ReadAsStringAsync();

            Match signOut = Regex.Match(home, "<a href=\"([^\"]+)\">Sign out</a>");
            Assert.True(signOut.Success, "no sign-out link in the header");
            Assert.Contains("<h1>Sign in</h1>", await client.GetStringAsync(signOut.Groups[1].Value));
            Assert.Contains("<h1>Sign in</h1>", await client.GetStringAsync("/General"));
        }

        [Fact]
        public async Task AnUnsignedRequestIsSentToSignIn()
        {
            // Redirects are not followed here, so the 302 and its Location header are seen
            // directly instead of the page they lead to.
            HttpClient client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

            HttpResponseMessage response = await client.PostAsync("/General/ProcessRequest/Message", new FormUrlEncodedContent(new Dictionary<string, string>()));

            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Equal("/Login/ProcessRequest/Login", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task ProcessRequestDispatchesToThePageOfThePostedDisplayPage()
        {
            HttpClient client = factory.CreateClient();
            await SignIn(client, "supervisor1", "permit");
            FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> { ["form_button_Name"] = "Proceed" });

            // The last path segment picks the page. GeneralMessage renders the Message page and a
            // missing segment falls back to Home. Under /General, both CustomerSearch and an
            // unknown name give 404.
            Assert.Contains("<h1>Message</h1>", await (await client.PostAsync("/General/ProcessRequest/GeneralMessage", form)).Content.ReadAsStringAsync());
            Assert.Contains("<h1>Home</h1>", await (await client.PostAsync("/General/ProcessRequest", form)).Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsync("/General/ProcessRequest/CustomerSearch", form)).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsync("/General/ProcessRequest/NoSuchPage", form)).StatusCode);
        }

        [Fact]
        public void AnEncryptedUrlArgumentRoundTripsAndATamperedOneIsRejected()
        {
            string encrypted = UrlCipher.encrypt("local-dev-url-key", "CustomerUpdate#123");

            Assert.Matches("^[A-Za-z0-9_-]+$", encrypted);
            Assert.Equal("CustomerUpdate#123", UrlCipher.decrypt("local-dev-url-key", encrypted));
            Assert.NotEqual(encrypted, UrlCipher.encrypt("local-dev-url-key", "CustomerUpdate#123"));

            char[] tampered = encrypted.ToCharArray();
            // The swap always changes the character at index 20: an A becomes B and anything else
            // becomes A. Decryption must therefore notice a one-character change. This relies on
            // the ciphertext being longer than 20 characters.
            tampered[20] = tampered[20] == 'A' ? 'B' : 'A';
            Assert.Throws<CryptographicException>(() => UrlCipher.decrypt("local-dev-url-key", new string(tampered)));
            Assert.Throws<CryptographicException>(() => UrlCipher.decrypt("another-key", encrypted));
            // A tampered token, a wrong key and input outside the alphabet are all reported as the
            // same exception type.
            Assert.Throws<CryptographicException>(() => UrlCipher.decrypt("local-dev-url-key", "not*base64"));
        }

        /// <summary>
        /// Posts the two login fields and returns the final response after any redirects. It does
        /// not check the result, so each test asserts on the outcome itself.
        /// </summary>
        private static Task<HttpResponseMessage> SignIn(HttpClient client, string userId, string password)
        {
            return client.PostAsync("/Login/ProcessRequest/Login", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["userId"] = userId,
                ["password"] = password,
            }));
        }
    }
}
