namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// An office (dbo.CD_LOCATION); OffType "O" a permit-issuing office, "W" the web.
    /// </summary>
    public class CdLocationDto
    {
        public string LocId { get; set; }
        public string LocName { get; set; }
        public string OffType { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Jur { get; set; }
        public string PostCd { get; set; }
    }
}
