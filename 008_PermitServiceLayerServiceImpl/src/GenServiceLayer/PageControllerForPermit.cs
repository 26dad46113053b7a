using System.Collections.Generic;
using System.Web;
using GenUtil.Util;

namespace GenServiceLayer.Util
{
    public class PageControllerForPermit
    {
        /// <summary>
        /// The page of each key; LogOff is handled apart.
        /// </summary>
        private static readonly Dictionary<string, string> pages = new Dictionary<string, string>
        {
            { "FINISH", "~/ODOW_Default.aspx" }
        };

        /// <summary>
        /// Finds the page of the encrypted key (ServiceUtil.getWelvidexEncrypted). For a pop-up it
        /// only returns the page's address; otherwise it redirects there, ending the response when
        /// endResponse is set. LogOff ends the session and leads to the Enterprise app (EntPath).
        /// isInquiry is not used yet.
        /// </summary>
        public static string redirectToPage(string encKey, bool isPopUp, bool isInquiry, bool endResponse)
        {
            string key = ServiceUtil.getWelvidexDecrypted(encKey);
            string url;
            if (key == "LogOff")
            {
                HttpContext.Current.Session.Abandon();
                url = UtilSettings.EntPath;
            }
            else
            {
                url = pages[key];
            }
            if (!isPopUp)
            {
                HttpContext.Current.Response.Redirect(url, endResponse);
            }
            return url;
        }
    }
}
