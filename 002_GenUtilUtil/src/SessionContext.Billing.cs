using System.Collections.Generic;

namespace GenUtil.Util
{
    /// <summary>
    /// What the Billing page keeps of the application in hand.
    /// </summary>
    public partial class SessionContext
    {
        /// <summary>The application number of the supplement in hand.</summary>
        public int ApplNbr { get; set; }
        /// <summary>The permit type is a trip permit (paid at once, no billing).</summary>
        public bool IsTripPermit { get; set; }
        /// <summary>The number of identical permits requested.</summary>
        public int PermitCount { get; set; }
        /// <summary>The supplement's state (ODOWConstants.SupplementStatusCode: O open, I invoiced, C closed).</summary>
        public string SuppStatus { get; set; }
        /// <summary>The permit type's name as shown.</summary>
        public string PermitType { get; set; }

        // The documents collected for the application (document name to its reference number, kept for
        // the session): DocumentNameArray and getDocumentNameArray().

        public string getSuppStatus()
        {
            return SuppStatus;
        }

        public string getSupplementDesc()
        {
            return SupplementDesc;
        }

        public void setPermitType(string permitType)
        {
            PermitType = permitType;
        }
    }
}
