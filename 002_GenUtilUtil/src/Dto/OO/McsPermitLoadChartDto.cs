namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A row of a permit type's load chart (coo.MCS_PERMIT_LOAD_CHART): its choices as shown in the
    /// user's language and which dimensions the user fills (Y/N).
    /// </summary>
    public class McsPermitLoadChartDto
    {
        public int LoadId { get; set; }
        public string LoadCategory { get; set; }
        public string LoadSubCategory { get; set; }
        public string LoadType { get; set; }
        public string EquipType { get; set; }
        public string WidthFillableF { get; set; }
        public string HeightFillableF { get; set; }
        public string LengthFillableF { get; set; }
        public string AuthorizingLoadDescE { get; set; }
        public string AuthorizingLoadDescF { get; set; }
    }
}
