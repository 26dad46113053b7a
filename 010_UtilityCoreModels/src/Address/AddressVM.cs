using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.Address
{
    /// <summary>An address on a form; index and ParentPropertyName name its fields (ParentPropertyName[index].Field, e.g. Addressess[i].Field).</summary>
    public class AddressVM
    {
        public int index { get; set; }
        public string ParentPropertyName { get; set; }
        /// <summary>P physical, M mailing.</summary>
        public string AddressType { get; set; }
        public string AddrLine1 { get; set; }
        public string AddrLine2 { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string Jur { get; set; }
        public List<SelectListItem> JurList { get; set; } = new List<SelectListItem>();
        public string County { get; set; }
        public string CountyCode { get; set; }
        public string Country { get; set; }
        public string AttnTo { get; set; }
        public bool NoPhyAddr { get; set; }
        public string ValidAddressInd { get; set; }
        public DateTime EffDate { get; set; }
        public DateTime ExpDate { get; set; }
        /// <summary>Y when the user kept an address that failed validation; blank or N otherwise.</summary>
        public string addressOverridenFlag { get; set; }
    }
}
