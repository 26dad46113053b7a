namespace GenUtil.Dto
{
    /// <summary>
    /// A county (coo.CD_COUNTY_DET).
    /// </summary>
    public class CdCountyDetDto
    {
        public string CntyCd { get; set; }
        public string CntyDesc { get; set; }
    }
}
