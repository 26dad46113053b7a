/*
 * Calls the CVIEW carrier search over SOAP 1.1 with hand-built XML. call writes the envelope as
 * text, posts it over HTTP, and returns the text of the operation's Result element.
 */
using System.Configuration;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace ServiceLayer.LetsUsdotService
{
    /// <summary>
    /// Client of the CVIEW LETS USDOT search service (SOAP 1.1, namespace http://tempuri.org/) at the
    /// LetsUsdotServiceUrl setting. A SOAP fault comes back as a WebException.
    /// </summary>
    public class LETSUsdotSearchServiceSoapClient
    {
        /// <summary>
        /// This is the namespace of the header and body elements and the prefix of each SOAPAction,
        /// so it must match the service's.
        /// </summary>
        private const string NS = "http://tempuri.org/";

        /// <summary>The carrier XML of the USDOT number; "" when the service has none.</summary>
        public string GetLetsCarrierUSDOTSearchData(HeaderCredentials credentials, string usdot)
        {
            // For usdot 123 the body is
            // <GetLetsCarrierUSDOTSearchData><usdot>123</usdot></GetLetsCarrierUSDOTSearchData>.
            return call(credentials, "GetLetsCarrierUSDOTSearchData", "usdot", usdot);
        }

        /// <summary>The carrier XML of the TIN; "" when the service has none.</summary>
        public string GetLetsCarrierTINSearchData(HeaderCredentials credentials, string tin)
        {
            return call(credentials, "GetLetsCarrierTINSearchData", "tin", tin);
        }

        private static string call(HeaderCredentials credentials, string operation, string argument, string value)
        {
            // SecurityElement.Escape turns &, <, > and quotes into entities, so A&B goes out as
            // A&amp;B and no value can break the XML.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Header>"
                + "<HeaderCredentials xmlns=\"" + NS + "\"><UserName>" + SecurityElement.Escape(credentials.UserName) + "</UserName>"
                + "<Password>" + SecurityElement.Escape(credentials.Password) + "</Password></HeaderCredentials></soap:Header>"
                + "<soap:Body><" + operation + " xmlns=\"" + NS + "\"><" + argument + ">" + SecurityElement.Escape(value) + "</" + argument + ">"
                + "</" + operation + "></soap:Body></soap:Envelope>";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["LetsUsdotServiceUrl"]);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // SOAP 1.1 expects the namespace followed by the operation name, wrapped in double
            // quotes.
            request.Headers.Add("SOAPAction", "\"" + NS + operation + "\"");
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            // Closing the request stream before GetResponse completes the body.
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            XmlDocument reply = new XmlDocument();
            // A non-success status, such as the HTTP 500 of a SOAP fault, makes GetResponse throw
            // a WebException.
            using (WebResponse response = request.GetResponse())
            {
                reply.Load(response.GetResponseStream());
            }
            XmlNamespaceManager names = new XmlNamespaceManager(reply.NameTable);
            // XPath 1.0 cannot match a default namespace, so the prefix t is bound to NS.
            names.AddNamespace("t", NS);
            // InnerText unescapes the result and gives the carrier XML as a string; a missing
            // Result element yields "".
            return reply.SelectSingleNode("//t:" + operation + "Result", names)?.InnerText ?? string.Empty;
        }
    }
}
