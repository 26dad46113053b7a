namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A fee code's description (code table SRVCTRANS).</summary>
    public class CdSrvcTransDto
    {
        public string CdDesc { get; set; }
    }
}
