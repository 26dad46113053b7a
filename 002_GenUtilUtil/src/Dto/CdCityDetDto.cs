namespace GenUtil.Dto
{
    /// <summary>
    /// A city with its county (coo.CD_CITY_DET).
    /// </summary>
    public class CdCityDetDto
    {
        public string CityCd { get; set; }
        public string CntyCd { get; set; }
        public string CityDesc { get; set; }
    }
}
