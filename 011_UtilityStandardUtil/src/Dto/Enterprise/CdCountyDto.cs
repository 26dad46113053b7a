namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A county of the base jurisdiction (dbo.CD_COUNTY).</summary>
    public class CdCountyDto
    {
        public int FipsCntyCd { get; set; }
        public string CntyName { get; set; }
    }
}
