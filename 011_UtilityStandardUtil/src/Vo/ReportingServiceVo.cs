/*
 * Carries one reporting service provider of an account as plain settable properties with no logic
 * of their own: its id, contact and address fields, legal and DBA names and power-of-attorney
 * dates, plus screen state such as a view-mode flag, the list of provider options, and an index
 * with a parent property name.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>The reporting service provider of an IRP account.</summary>
    public class ReportingServiceVo
    {
        public string ServiceProviderID { get; set; }
        public string EmailID { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string Jur { get; set; }
        public string PhoneNo { get; set; }
        public string PhoneExt { get; set; }
        public string Fax { get; set; }
        public string DBAName { get; set; }
        public string LegalName { get; set; }
        public bool IsViewMode { get; set; }
        public List<SelectListItemVo> ServiceProviderList { get; set; }
        public bool checkedPwrattoony { get; set; }
        /// <summary>
        /// The power-of-attorney dates are kept as strings, so this type enforces no date format;
        /// any parsing is left to the code that fills or reads them.
        /// </summary>
        public string PowerOfAttEffDate { get; set; }
        public string PowerOfAttExpDate { get; set; }
        public int index { get; set; }
        public string ParentPropName { get; set; }
        public string hfPowerOfAttEffDate { get; set; }
        public string hfPowerOfAttExpDate { get; set; }
    }
}
