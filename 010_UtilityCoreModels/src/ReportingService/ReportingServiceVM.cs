/*
 * Carries a reporting service provider's details between a ReportingServiceVo and the view:
 * address, contact numbers, names, a provider dropdown and power-of-attorney dates. The
 * constructor that takes a Vo and ToReportingServiceVo are mirror copies of the same field set, so
 * a Vo passed in and converted back keeps its scalar values, and a field added to one mapping must
 * be added to the other. County is the only property declared here that neither mapping reads or
 * writes.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Standard.Vo.IRP;
using Utility.Core.Util;

namespace Utility.Core.Models.ReportingService
{
    public class ReportingServiceVM : BaseViewModel
    {

        /// <summary>
        /// Parameterless constructor for model binding; all fields start at their defaults, which
        /// leaves ServiceProviderList null.
        /// </summary>
        public ReportingServiceVM()
        {

        }
        /// <summary>
        /// Reads every field from the Vo, so a null argument throws NullReferenceException on the
        /// first assignment.
        /// </summary>
        public ReportingServiceVM(ReportingServiceVo reportingServiceVo)
        {
            ServiceProviderID = reportingServiceVo.ServiceProviderID;
            EmailID = reportingServiceVo.EmailID;
            Street1 = reportingServiceVo.Street1;
            Street2 = reportingServiceVo.Street2;
            City = reportingServiceVo.City;
            ZipCode = reportingServiceVo.ZipCode;
            Country = reportingServiceVo.Country;
            Jur = reportingServiceVo.Jur;
            PhoneNo = reportingServiceVo.PhoneNo;
            PhoneExt = reportingServiceVo.PhoneExt;
            Fax = reportingServiceVo.Fax;
            DBAName = reportingServiceVo.DBAName;
            LegalName = reportingServiceVo.LegalName;
            IsViewMode = reportingServiceVo.IsViewMode;
            // The Vo's provider list is turned into SelectListItem objects by the
            // ToSelectListItems extension; ToReportingServiceVo reverses this with
            // ToSelectListItemVos.
            ServiceProviderList = reportingServiceVo.ServiceProviderList.ToSelectListItems();
            checkedPwrattoony = reportingServiceVo.checkedPwrattoony;
            PowerOfAttEffDate = reportingServiceVo.PowerOfAttEffDate;
            PowerOfAttExpDate = reportingServiceVo.PowerOfAttExpDate;
            index = reportingServiceVo.index;
            ParentPropName = reportingServiceVo.ParentPropName;
            hfPowerOfAttEffDate = reportingServiceVo.hfPowerOfAttEffDate;
            hfPowerOfAttExpDate = reportingServiceVo.hfPowerOfAttExpDate;
        }
        /// <summary>
        /// Builds a new Vo on each call from the current values; County is not copied.
        /// </summary>
        public ReportingServiceVo ToReportingServiceVo()
        {
            ReportingServiceVo reportingServiceVo = new ReportingServiceVo();
            reportingServiceVo.ServiceProviderID = ServiceProviderID;
            reportingServiceVo.EmailID = EmailID;
            reportingServiceVo.Street1 = Street1;
            reportingServiceVo.Street2 = Street2;
            reportingServiceVo.City = City;
            reportingServiceVo.ZipCode = ZipCode;
            reportingServiceVo.Country = Country;
            reportingServiceVo.Jur = Jur;
            reportingServiceVo.PhoneNo = PhoneNo;
            reportingServiceVo.PhoneExt = PhoneExt;
            reportingServiceVo.Fax = Fax;
            reportingServiceVo.DBAName = DBAName;
            reportingServiceVo.LegalName = LegalName;
            reportingServiceVo.IsViewMode = IsViewMode;
            reportingServiceVo.ServiceProviderList = ServiceProviderList.ToSelectListItemVos();
            reportingServiceVo.checkedPwrattoony = checkedPwrattoony;
            reportingServiceVo.PowerOfAttEffDate = PowerOfAttEffDate;
            reportingServiceVo.PowerOfAttExpDate = PowerOfAttExpDate;
            reportingServiceVo.index = index;
            reportingServiceVo.ParentPropName = ParentPropName;
            reportingServiceVo.hfPowerOfAttEffDate = hfPowerOfAttEffDate;
            reportingServiceVo.hfPowerOfAttExpDate = hfPowerOfAttExpDate;
            return reportingServiceVo;
        }
        public string ServiceProviderID { get; set; }
        /// <summary>
        /// EmailID is the only field in this group with a length attribute; the address and name
        /// fields have none.
        /// </summary>
        [cTextBoxMaxlength(100)]
        public string EmailID { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string County { get; set; }
        public string Jur { get; set; }
        /// <summary>
        /// PhoneNo takes the Phone mask plus the mask length validator, while Fax below takes only
        /// the Fax mask, and PhoneExt has no attributes.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PhoneNo { get; set; }
        public string PhoneExt { get; set; }
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Fax { get; set; }
        public string DBAName { get; set; }
        public string LegalName { get; set; }
        public bool IsViewMode { get; set; }
        public List<SelectListItem> ServiceProviderList { get; set; }
        /// <summary>
        /// Copied as-is in both directions. The two power-of-attorney dates that follow are text
        /// checked by mask, length, format and range attributes rather than DateTime values.
        /// </summary>
        public bool checkedPwrattoony { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblPowerOfAttEffDate", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PowerOfAttEffDate { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblPowerOfAttExpDate", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PowerOfAttExpDate { get; set; }
        public int index { get; set; }
        public string ParentPropName { get; set; }
        /// <summary>
        /// Both mappings copy this pair alongside the visible date fields, so the Vo carries them
        /// as well.
        /// </summary>
        public string hfPowerOfAttEffDate { get; set; }
        public string hfPowerOfAttExpDate { get; set; }
    }
}
