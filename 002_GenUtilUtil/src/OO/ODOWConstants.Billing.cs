using System.Web.Hosting;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// The constants of the Billing page.
    /// </summary>
    public static partial class ODOWConstants
    {
        public const string FEES_DISPLAY_FORMAT = "######0.00";

        public static partial class PermitSupplementType
        {
            public const string CANCEL_PERMIT = "CAN";
        }

        public static partial class SupplementStatusCode
        {
            /// <summary>An invoice's status once paid.</summary>
            public const string PAID = "P";
        }

        /// <summary>A work-queue reason's value once a supervisor approved it.</summary>
        public static class ApprovalStatus
        {
            public const string APPROVED = "A";
        }

        public static class McsCommonPayStatus
        {
            public const string INITIALIZED = "I";
        }

        /// <summary>The application types of a payment (PrePaymentResponseDto.AppType).</summary>
        public static class PaymentTypes
        {
            public const string ODOW = "ODOW";
        }

        public static class SVCPermitTypes
        {
            public const string HEAVY_HAUL_TOW_TRUCK = "SV20";
        }

        /// <summary>Where the permit side keeps its files, under the site's App_Data.</summary>
        public static partial class ReportFolderPath
        {
            public static partial class Permit
            {
                /// <summary>The payment attachments (PDF) of billed applications.</summary>
                public static string ApplicationFromPdfPath
                {
                    get { return HostingEnvironment.MapPath("~/App_Data/Permit/ApplicationForm/") + "/"; }
                }

                // The payment attachments uploaded on the Billing page wait in ApplicationFromPdfTempPath.
            }
        }
    }
}
