/*
 * Holds the new-customer search criteria, the results grid flag and the supervisor override state
 * for the search page.
 */
using Utility.Core.Util;
using Utility.Standard.Util;

namespace Utility.Core.Models.Customer
{
    /// <summary>The customer search (new-customer gate) page.</summary>
    public class CustomerSearchVM : BaseViewModel
    {
        public string TIN { get; set; }
        public string USDOTNo { get; set; }
        public string LegalName { get; set; }
        public string ParentRin { get; set; }
        public string NscNumber { get; set; }
        public bool ChkExempCode { get; set; }
        /// <summary>
        /// If the posted form carries no BaseJuris, the value from the configured base jurisdiction
        /// remains.
        /// </summary>
        public string BaseJuris { get; set; } = Constants.UtilSettings.BaseJuris;
        public bool cviewCheck { get; set; }
        public string CustomerTypeID { get; set; }
        public string ZipCode { get; set; }
        public bool IsDisplayGrid { get; set; }
        /// <summary>
        /// Carries the override credentials posted with the page, next to the flag for showing the
        /// prompt.
        /// </summary>
        public OverrideAuthenticatorVM overrideAuthenticatorVM { get; set; }
        public bool ShowOverrideAuthenticator { get; set; }
    }
}
