using System.Collections.Generic;
using System.Web;
using GenUtil.Util;

namespace GenServiceLayer.Util
{
    public partial class PageControllerForPermit
    {
        /// <summary>
        /// The page of each key; LogOff is handled apart.
        /// </summary>
        private static readonly Dictionary<string, string> pages = new Dictionary<string, string>
        {
            { "FINISH", "~/ODOW_Default.aspx" },
            { "MainMenu", "~/ODOW_Default.aspx" },
            { "CancelPayment", "~/Payment/CancelPaymentSearch.aspx" },
            { "LedgerReport", "~/Ledger_Report/LedgerReport.aspx" },
            { "PermitDefinition", "~/Permit/PermitDefinitionGeneral.aspx" },
            { "~BridgeWegCal", "~/LoadDimension/BridgeWegCal.aspx" }
        };

        /// <summary>
        /// Finds the page of the encrypted key (ServiceUtil.getWelvidexEncrypted). For a pop-up it
        /// only returns the page's address; otherwise it redirects there, ending the response when
        /// endResponse is set. LogOff ends the session and leads to the Enterprise app (EntPath);
        /// TIMEOUT leads to the time-out address (TimeOutUrl). The menu's "NewPermit-&lt;permit
        /// code&gt;" and "NewTripPermit-&lt;permit code&gt;" keep the action and the permit code in
        /// the session context and lead to the permit details page; "RenewalPermit-&lt;permit number&gt;"
        /// leads there to renew the permit. isInquiry is not used yet.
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
            else if (key == "TIMEOUT")
            {
                url = UtilSettings.TimeOutUrl;
            }
            else if (key.StartsWith("NewPermit-") || key.StartsWith("NewTripPermit-"))
            {
                string[] actionAndCode = key.Split(new[] { '-' }, 2);
                UtilSettings.SessionContext.IrpFunction = actionAndCode[0];
                startPermit(UtilSettings.SessionContext, actionAndCode[1]);
                url = "~/Permit/PermitDetails.aspx";
            }
            else if (key.StartsWith("RenewalPermit-"))
            {
                startRenewal(UtilSettings.SessionContext, key.Substring("RenewalPermit-".Length));
                url = "~/Permit/PermitDetails.aspx";
            }
            else if (certificateFunctions.Contains(key))
            {
                UtilSettings.SessionContext.IrpFunction = key;
                url = "~/Certificate/ValidateCertificate.aspx";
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
