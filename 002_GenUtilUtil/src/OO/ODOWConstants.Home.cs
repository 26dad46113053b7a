using System.Collections.Generic;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// The constants that the hand-off, the home page, the masters and the shared user controls use.
    /// </summary>
    public static partial class ODOWConstants
    {
        /// <summary>
        /// Separates the values packed into one command argument or tree-node value.
        /// </summary>
        public const char CmndStrSep = '#';

        /// <summary>
        /// The pages that GiveUrl knows, by key (the keys of PageControllerForPermit).
        /// </summary>
        private static readonly Dictionary<string, string> urls = new Dictionary<string, string>
        {
            { "MainMenu", "~/ODOW_Default.aspx" }
        };

        /// <summary>
        /// The address of the page with the given key.
        /// </summary>
        public static string GiveUrl(string page)
        {
            return urls[page];
        }

        /// <summary>
        /// Script text that opens url in the inquiry pop-up window (Constants.GiveInquiryPopUpString).
        /// </summary>
        public static string GiveInquiryPopUpString(string url)
        {
            return Constants.GiveInquiryPopUpString(url, string.Empty);
        }

        /// <summary>
        /// The application's root address, without a trailing '/' (Constants.GiveRootAppPath).
        /// </summary>
        public static string GiveRootAppPath()
        {
            return Constants.GiveRootAppPath();
        }

        /// <summary>
        /// English texts (En_Text) of the menu entries that permit types are added under.
        /// </summary>
        public static partial class PermitTypes
        {
            public const string PERMIT = "PERMIT";
            public const string VCE = "VCE";
            public const string ANNUAL = "ANNUAL";
            public const string SINGLE_TRIP = "SINGLE TRIP";
            public const string PROJECT = "PROJECT";
            public const string SVC = "SVC";
            public const string CERTIFICATE = "CERTIFICATE";
        }

        /// <summary>
        /// Permit categories: the English descriptions of code table OOPMTCAT, stored as the value
        /// of permit-definition property 101.
        /// </summary>
        public static partial class PermitCategory
        {
            public const string ANNUAL = "Annual";
            public const string SINGLE = "Single Trip";
            public const string VCE = "VCE";
            public const string PROJECT = "Project";
            public const string SVC = "SVC";
            public const string CERTIFICATE = "Certificate";
            public const string TRIP = "Trip";
        }

        /// <summary>
        /// Status of an application submitted on the web (coo.MCS_PERMIT_WEB_PROCESS.STATUS_IND).
        /// </summary>
        public static partial class WebprocessingStatus
        {
            public const string Pending = "P";
            public const string Approved = "A";
        }

        /// <summary>
        /// Status of a sign-in profile.
        /// </summary>
        public static partial class Status
        {
            public const string DEACTIVATE = "D";
        }

        public static partial class AppTypeCode
        {
            public const string ESCROW = "ESCROW";
        }
    }
}
