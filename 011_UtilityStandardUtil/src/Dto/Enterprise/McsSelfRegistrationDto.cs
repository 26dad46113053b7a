namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A carrier's self-registration request (dbo.MCS_SELF_REGISTRATION); StatusInd P pending.</summary>
    public class McsSelfRegistrationDto
    {
        public int SelfRegUid1 { get; set; }
        public int Tin { get; set; }
        public string StatusInd { get; set; }
        public string RequestType { get; set; }
    }
}
