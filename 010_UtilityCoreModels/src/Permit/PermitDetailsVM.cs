using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Util;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// The IRP permit pages (IRPPermit_CheckRequirementsPermit, IRPPermit_PermitDetails): the permit
    /// with its supplement and customer, the owner addresses (P, M), the replaced vehicle of a TBT
    /// permit (O* fields), the fees of the service transaction, documents and comments.
    /// </summary>
    public class PermitDetailsVM : BaseViewModel
    {
        public int Can { get; set; }
        public string LegalName { get; set; }
        public string DbaName { get; set; }
        public string PermitNo { get; set; }
        public string PermitType { get; set; }
        public string Permityear { get; set; }
        /// <summary>Three digits, e.g. "007".</summary>
        public string SuppNo { get; set; }
        public string InvoiceNo { get; set; }
        /// <summary>MM/dd/yyyy.</summary>
        public string EffDate { get; set; }
        public List<AddressVM> Addressess { get; set; } = new List<AddressVM>();

        /// <summary>O: the VIN failed its check and the user overrides it; V: validated (or overridden).</summary>
        public string hfVINValidated { get; set; }
        public bool VINOverride { get; set; }
        public bool isOverridenFlagDisplay { get; set; }
        public bool isVehOverridenFlagDisplay { get; set; }
        public string BodyType { get; set; }
        public List<SelectListItem> BodyTypeList { get; set; }
        /// <summary>The description of the chosen body type.</summary>
        public string BodyStyle { get; set; }

        public string OOwnerTxt { get; set; }
        public string OUnitNbr { get; set; }
        public string OVIN { get; set; }
        public string OYear { get; set; }
        public string OMake { get; set; }
        public string OPlate { get; set; }
        public string OOwnerPAdd { get; set; }
        public string OOwnerMAdd { get; set; }

        public List<FeeDetailRow> FeeDetailRows { get; set; } = new List<FeeDetailRow>();
        public decimal TotalAmtDue { get; set; }

        public List<string> Documents { get; set; } = new List<string>();
        public CommentsVM CommentsVM1 { get; set; }
        public CommentsVM CommentsVM2 { get; set; }

        /// <summary>A fee of the service transaction; a waived fee shows 0 and keeps its original amount.</summary>
        public class FeeDetailRow
        {
            public string FeeType { get; set; }
            public bool WaiveF { get; set; }
            public decimal FeeAmount { get; set; }
            public decimal OriginalFeeAmount { get; set; }
        }
    }
}
