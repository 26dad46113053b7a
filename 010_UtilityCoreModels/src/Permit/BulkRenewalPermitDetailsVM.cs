/*
 * Holds the data for a bulk permit renewal screen: account and permit search values, the source
 * for a permit type dropdown, and a list of permits that can each be ticked. It has no methods, so
 * callers fill the lists before rendering and read the ticked rows back after a post.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.Permit
{
    public class BulkRenewalPermitDetailsVM : BaseViewModel
    {
        /// <summary>
        /// Because ResourceType is set, "lblAccountNo" works as a resource key: the label shown is
        /// the AppResources property of that name, not the literal string.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
        public string AccountNo { get; set; }
        [Display(Name = "lblLegalName", ResourceType = typeof(Standard.Resources.AppResources))]
        public string LegalName { get; set; }
        [Display(Name = "lblPermitYear", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PermitYear { get; set; }
        [Display(Name = "lblPermitType", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PermitType { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> PermitTypeList { get; set; }
        [Display(Name = "lblPermitExpYear", ResourceType = typeof(Standard.Resources.AppResources))]
        public string PermitExpYr { get; set; }
        public List<RenewalListVM> RenewalListVMList { get; set; }

        /// <summary>
        /// Each row describes one permit and its vehicle; SelectFlag marks whether the user picked
        /// it, and every value, dates included, is kept as a string.
        /// </summary>
        public class RenewalListVM
        {
            public bool SelectFlag { get; set; }
            [Display(Name = "lblPermitNo", ResourceType = typeof(Standard.Resources.AppResources))]
            public string PermitNo { get; set; }
            [Display(Name = "lblPermitIssueDate", ResourceType = typeof(Standard.Resources.AppResources))]
            public string PermitIssueDate { get; set; }
            [Display(Name = "lblPermitEffDt", ResourceType = typeof(Standard.Resources.AppResources))]
            public string PermitEffDate { get; set; }
            public string VIN { get; set; }
            public string Make { get; set; }
            public string ModelYear { get; set; }
        }
    }
}
