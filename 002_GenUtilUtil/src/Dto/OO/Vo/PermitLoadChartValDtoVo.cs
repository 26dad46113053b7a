namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A row of a load chart (coo.MCS_PERMIT_LOAD_CHART_VAL): a load type with its axle group.
    /// </summary>
    public partial class PermitLoadChartValDtoVo
    {
        public int LoadChartUid { get; set; }
        public string LoadType { get; set; }
        public int LoadTypeQuantity { get; set; }
        public int AxleUid { get; set; }
        public int NbrOfAxlePwrUnit { get; set; }
        public string VceFileNbr { get; set; }
        /// <summary>"Y" when the row's weights are special-permit weights only.</summary>
        public string WeightSpcOnly { get; set; }
    }
}
