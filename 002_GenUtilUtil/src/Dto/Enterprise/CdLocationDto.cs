namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// An office (dbo.CD_LOCATION); OffType O a service office, W the web.
    /// </summary>
    public class CdLocationDto
    {
        public string LocId { get; set; }
        public string LocName { get; set; }
        public string OffType { get; set; }
    }
}
