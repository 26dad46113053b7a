using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A reconcile row of a pay type: the system's, the counted and the corrected total, their difference and its reason.</summary>
    public class ReconcileCashDrAmtVo
    {
        public string PayType { get; set; }
        public string PayTypeDesc { get; set; }
        public decimal SystemTotal { get; set; }
        public decimal UserTotal { get; set; }
        public decimal? CorrectTotal { get; set; }
        public decimal Difference { get; set; }
        public string ReasonCode { get; set; }
        public List<SelectListItemVo> ReasonCodes { get; set; } = new List<SelectListItemVo>();
        public int Priority_Order { get; set; }
    }
}
