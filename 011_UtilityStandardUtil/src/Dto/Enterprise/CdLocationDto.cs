namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An office (dbo.CD_LOCATION). OffType D: no cash drawers; DenLog Y: cash is counted by denomination; BankCodeReqF Y: a hold with cash names the bank.</summary>
    public class CdLocationDto
    {
        public string LocId { get; set; }
        public string LocName { get; set; }
        public string OffType { get; set; }
        public string DenLog { get; set; }
        public string BankCodeReqF { get; set; }
    }
}
