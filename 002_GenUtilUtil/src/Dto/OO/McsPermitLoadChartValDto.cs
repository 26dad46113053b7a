using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A row of a load chart (coo.MCS_PERMIT_LOAD_CHART_VAL) with its allowed dimensions and weights.</summary>
    public class McsPermitLoadChartValDto
    {
        public string LoadType { get; set; }
        public int LoadTypeQuantity { get; set; }
        public string OtherLdCat { get; set; }
        public string VehicleType { get; set; }
        public string WidthHtaOnly { get; set; }
        public string HeightHtaOnly { get; set; }
        public string LengthHtaOnly { get; set; }
        public decimal AllwdWidthTwoLane { get; set; }
        public decimal AllwdWidthMultiLane { get; set; }
        public decimal AllwdHeight { get; set; }
        public decimal AllwdLength { get; set; }
        public string WeightHtaOnly { get; set; }
        public string WeightSpcOnly { get; set; }
        public string WeightStdOnly { get; set; }
        public string Make { get; set; }
        public string ModelNbr { get; set; }
        public string SerialNbr { get; set; }
        public string UnitNbr { get; set; }
        public int NbrOfAxle { get; set; }
        public string VceFileNbr { get; set; }
        public string AuthorizingLoadDescE { get; set; }
        public string AuthorizingLoadDescF { get; set; }
        public int NbrOfAxleBoomDly { get; set; }
        /// <summary>The row's place in the grid, its load category, rear overhang (m), VCE weight
        /// type and its number among the special weight rows ("1", "2").</summary>
        public int LoadId { get; set; }
        public string LoadCategory { get; set; }
        public decimal? RearOverhang { get; set; }
        public string VceWeightType { get; set; }
        public string SpcWgtNbr { get; set; }
    }
}
