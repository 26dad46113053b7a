namespace GenUtil.Dto.OO.Vo
{
    public partial class PermitLoadChartValDtoVo
    {
        /// <summary>The row's allowed dimensions (m).</summary>
        public decimal AllwdWidthTwoLane { get; set; }
        public decimal AllwdWidthMultiLane { get; set; }
        public decimal AllwdHeight { get; set; }
        public decimal AllwdLength { get; set; }
        /// <summary>"Y" when the dimension is allowed on the HTA only.</summary>
        public string WidthHtaOnly { get; set; }
        public string HeightHtaOnly { get; set; }
        public string LengthHtaOnly { get; set; }
        /// <summary>A project load (UCProjectLoadsDetails): its vehicle, rear overhang (m), other load
        /// category, weight class flags ("Y"/"N"), its place in the grid and whether it is ticked for deletion.</summary>
        public string VehicleType { get; set; }
        public decimal RearOverhang { get; set; }
        public string OtherLdCat { get; set; }
        public string WeightHtaOnly { get; set; }
        public string WeightStdOnly { get; set; }
        public int LoadId { get; set; }
        public bool ChkDelete { get; set; }
    }
}
