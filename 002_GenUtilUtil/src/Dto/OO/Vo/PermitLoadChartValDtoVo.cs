namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A row of a load chart (coo.MCS_PERMIT_LOAD_CHART_VAL): a load type with its axle group.
    /// </summary>
    public partial class PermitLoadChartValDtoVo : McsPermitLoadChartValDto
    {
        public int LoadChartUid { get; set; }
        public int AxleUid { get; set; }
        public int NbrOfAxlePwrUnit { get; set; }
    }
}
