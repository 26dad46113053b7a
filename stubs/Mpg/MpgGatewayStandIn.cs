// Stand-in for the MPG payment gateway (SOAP PaymentService: QueryPaymentTransaction, Refund), listening
// on the address of AppSettings:EndPointAEndpointAddress_WebUserCardPaymentServiceProxy. It declines
// every inquiry and refund (the payment is not paid) unless a test sets InquiryAnswer or RefundAnswer.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using EntUICOutbound.Standard.WebUserCardPaymentServiceProxy;

namespace Stubs.Mpg
{
    public static class MpgGatewayStandIn
    {
        private const string Namespace = "http://gateway.mpg/PaymentService";
        private static HttpListener listener;

        public static TransactionInquiryResponse InquiryAnswer { get; set; }
        public static RefundResponse RefundAnswer { get; set; }

        /// <summary>Starts listening once per process; does nothing when another process holds the address.</summary>
        public static void Start(string address)
        {
            lock (typeof(MpgGatewayStandIn))
            {
                if (listener != null)
                    return;
                listener = new HttpListener();
                listener.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
                try
                {
                    listener.Start();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                Task.Run(Serve);
            }
        }

        private static async Task Serve()
        {
            while (true)
            {
                HttpListenerContext call = await listener.GetContextAsync();
                try
                {
                    string request = new StreamReader(call.Request.InputStream).ReadToEnd();
                    // The operation is picked by searching the raw body for the request element's
                    // name rather than by parsing the envelope; a body naming neither one gets a
                    // 400.
                    object answer = request.Contains("TransactionInquiryRequest")
                        ? InquiryAnswer ?? new TransactionInquiryResponse { result = resultType.declined, code = "05", message = "DECLINED", txnDateTime = DateTime.Now.ToString("s") }
                        : request.Contains("RefundRequest") ? (object)(RefundAnswer ?? new RefundResponse { result = resultType.declined, message = "REFUND DECLINED" })
                        : throw new InvalidDataException("Neither an inquiry nor a refund.");
                    StringWriter body = new StringWriter();
                    new XmlSerializer(answer.GetType(), new XmlRootAttribute(answer.GetType().Name) { Namespace = Namespace }).Serialize(body, answer);
                    string xml = body.ToString();
                    // Cuts off the serializer's XML declaration so the answer can sit inside the
                    // envelope's Body; the reply carries no SOAP header.
                    string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + xml.Substring(xml.IndexOf("?>") + 2) + "</s:Body></s:Envelope>";
                    byte[] bytes = Encoding.UTF8.GetBytes(envelope);
                    call.Response.ContentType = "text/xml; charset=utf-8";
                    await call.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                    call.Response.Close();
                }
                catch (Exception)
                {
                    // A malformed request gets a 400; the loop goes on with the next.
                    call.Response.StatusCode = 400;
                    call.Response.Close();
                }
            }
        }
    }
}
