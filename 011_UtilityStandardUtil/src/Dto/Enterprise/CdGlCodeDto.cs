namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A GL code and its SABHRS account (dbo.CD_GL_CODE).</summary>
    public class CdGlCodeDto
    {
        public string GlCd { get; set; }
        public string SabhrsDesc { get; set; }
        public string SabhrsAccount { get; set; }
        public string SabhrsFund { get; set; }
        public string SabhrsOrg { get; set; }
    }
}
