// STAND-IN for Google reCAPTCHA (its widget on the self-registration search page and its
// siteverify check), which can't be reached from here. The page's widget asks issueToken() for a
// token and posts it as g-Recaptcha-Response; verify() accepts a token this process issued, once,
// within 10 minutes, and refuses any other.
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;

namespace GenOutbound.Standard.UICService.Stubs
{
    public static class ReCaptchaStandIn
    {
        private static readonly byte[] Key = NewBytes(32);
        private static readonly ConcurrentDictionary<string, bool> Used = new ConcurrentDictionary<string, bool>();

        /// <summary>A token "&lt;ticks&gt;.&lt;nonce&gt;.&lt;signature&gt;" signed with this process's key.</summary>
        public static string issueToken()
        {
            string body = DateTime.UtcNow.Ticks + "." + Convert.ToBase64String(NewBytes(16)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return body + "." + Sign(body);
        }

        public static bool verify(string token)
        {
            string[] parts = (token ?? string.Empty).Split('.');
            if (parts.Length != 3)
                return false;
            string body = parts[0] + "." + parts[1];
            long ticks;
            return parts[2] == Sign(body) && long.TryParse(parts[0], out ticks)
                && DateTime.UtcNow - new DateTime(ticks, DateTimeKind.Utc) < TimeSpan.FromMinutes(10)
                && Used.TryAdd(body, true);
        }

        private static string Sign(string body)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Key))
                return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(body))).Replace("-", string.Empty);
        }

        private static byte[] NewBytes(int count)
        {
            byte[] bytes = new byte[count];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return bytes;
        }
    }
}
