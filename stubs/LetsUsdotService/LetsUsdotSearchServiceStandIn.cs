// Stand-in for the CVIEW LETS USDOT search service (SOAP 1.1, ASMX, namespace http://tempuri.org/):
// serves GetLetsCarrierUSDOTSearchData and GetLetsCarrierTINSearchData on 127.0.0.1:<port> from its
// own two carriers. It answers only a call whose HeaderCredentials header carries a user name and
// password (else a SOAP fault), and keeps the last ones it saw. A carrier's XML is returned as the
// service does, built as text (an '&' in a name stays unescaped); "" when there is none.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace Stubs.LetsUsdotService
{
    public class LetsUsdotSearchServiceStandIn : IDisposable
    {
        private const string NS = "http://tempuri.org/";

        /// <summary>USDOT number, TIN, legal name, DBA name, address.</summary>
        private static readonly string[][] carriers =
        {
            new[] { "50001", "550001", "Smith & Sons Hauling", "S&S Heavy", "12 King St, Toronto ON" },
            new[] { "50002", "550002", "Northern Lowbed Ltd", "Northern", "4 Bay Rd, Sudbury ON" }
        };

        private readonly HttpListener listener = new HttpListener();

        public string LastUserName { get; private set; }
        public string LastPassword { get; private set; }

        public LetsUsdotSearchServiceStandIn(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                answer(context);
            }
        }

        private void answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
            names.AddNamespace("t", NS);
            LastUserName = request.SelectSingleNode("//t:HeaderCredentials/t:UserName", names)?.InnerText;
            LastPassword = request.SelectSingleNode("//t:HeaderCredentials/t:Password", names)?.InnerText;
            string reply;
            // Any non-empty user name and password are accepted; their values are only recorded in
            // LastUserName and LastPassword, never compared with an account.
            if (string.IsNullOrEmpty(LastUserName) || string.IsNullOrEmpty(LastPassword))
            {
                context.Response.StatusCode = 500;
                reply = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Invalid credentials</faultstring></soap:Fault>";
            }
            else
            {
                XmlNode operation = request.SelectSingleNode("//t:GetLetsCarrierUSDOTSearchData|//t:GetLetsCarrierTINSearchData", names);
                int column = operation.LocalName == "GetLetsCarrierUSDOTSearchData" ? 0 : 1;
                // The lookup is an exact match of the trimmed request value against the fixed
                // table; a miss gives an empty Result.
                string[] carrier = carriers.FirstOrDefault(c => c[column] == operation.FirstChild.InnerText.Trim());
                string result = carrier == null ? string.Empty
                    : "<Carrier><USDOT>" + carrier[0] + "</USDOT><TIN>" + carrier[1] + "</TIN><LegalName>" + carrier[2] + "</LegalName>"
                      + "<DBAName>" + carrier[3] + "</DBAName><Address>" + carrier[4] + "</Address></Carrier>";
                reply = "<" + operation.LocalName + "Response xmlns=\"" + NS + "\"><" + operation.LocalName + "Result>" + SecurityElement.Escape(result)
                    + "</" + operation.LocalName + "Result></" + operation.LocalName + "Response>";
            }
            byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + reply + "</soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
