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
    }
}
