// Stand-in for the CPS payment API (REST: POST query, credit, void), listening on the address of
// UtilSettings:CpsPaymentServiceUrl. It answers every payment session as declined (not paid), and
// declines every credit and void, unless a test sets QueryAnswer, CreditAnswer or VoidAnswer.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Utility.Standard.Dto.CPSPayment;

namespace Stubs.Cps
{
    public static class CpsGatewayStandIn
    {
        private static HttpListener listener;

        public static QueryPaymentResponseDto QueryAnswer { get; set; }
        public static CreditPaymentResponseDto CreditAnswer { get; set; }
        public static VoidPaymentResponseDto VoidAnswer { get; set; }

        /// <summary>Starts listening once per process; does nothing when another process holds the address.</summary>
        public static void Start(string address)
        {
            lock (typeof(CpsGatewayStandIn))
            {
                if (listener != null)
                    return;
                listener = new HttpListener();
                listener.Prefixes.Add(address);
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
                    int paySessionId = (int)JObject.Parse(new StreamReader(call.Request.InputStream).ReadToEnd())["PaySessionId"];
                    string operation = call.Request.Url.Segments[call.Request.Url.Segments.Length - 1];
                    object answer = operation == "query"
                        ? QueryAnswer ?? new QueryPaymentResponseDto { QueryDto = new QueryDto { PaySessionId = paySessionId, Status = "DECLINED", Amount = 0 } }
                        : operation == "credit"
                        ? CreditAnswer ?? new CreditPaymentResponseDto { RefundDto = new RefundDto { PaySessionId = paySessionId, Status = "DECLINED", ErrorCode = "05", ErrorString = "Credit declined." } }
                        : (object)(VoidAnswer ?? new VoidPaymentResponseDto { VoidPaymentDTO = new VoidPaymentDTO { PaySessionId = paySessionId, Status = "DECLINED", ErrorString = "Void declined." } });
                    byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                    call.Response.ContentType = "application/json";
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
