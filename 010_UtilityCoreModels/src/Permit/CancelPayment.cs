/*
 * Carries the search fields for cancelling a payment (account number, permit year and supplement
 * number), each tagged with input filter, length and range attributes, plus a flag telling the
 * view whether to show the results grid.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.Permit
{
    public class CancelPayment : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }
        [Display(Name = "lblPermitYear", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string PermitYear { get; set; }
        [Display(Name = "lblSupplementNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }
        public bool isDisplayGrid { get; set; }
    }
}
