using System;

namespace GenServiceLayer.Util
{
    public partial class ServiceUtil
    {
        /// <summary>
        /// A new token that names one request to the document management service.
        /// </summary>
        public static string getTokenId()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
