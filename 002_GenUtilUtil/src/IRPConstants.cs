using System.Web;

namespace GenUtil
{
    public partial class IRPConstants
    {
        /// <summary>
        /// Script text that opens url in the browser window named windowName (a new one when empty)
        /// and then runs the script in events.
        /// </summary>
        public static string myFunction(string url, string events, string windowName)
        {
            return "window.open('" + HttpUtility.JavaScriptStringEncode(url) + "','" + HttpUtility.JavaScriptStringEncode(windowName) + "','resizable=yes,scrollbars=yes');" + events;
        }
    }
}
