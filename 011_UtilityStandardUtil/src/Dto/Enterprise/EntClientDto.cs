namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A client and its business details.</summary>
    public class EntClientDto
    {
        public BusinessClientDto bussClient { get; set; }
    }
}
