namespace GenUtil.Dto.OO
{
    /// <summary>
    /// The load and dimensions of a supplement (coo.MCS_PERMIT_ODOW_LOAD_DIM): its load chart, its
    /// axle group and the VCE weight type.
    /// </summary>
    public partial class McsPermitOdowLoadDimDto
    {
        public int LdUid { get; set; }
        public int LoadChartUid { get; set; }
        public int AxleUid { get; set; }
        public int NbrOfAxlePwrUnit { get; set; }
        public string GrossWeightHtaF { get; set; }
        public string VceWeightType { get; set; }
    }
}
