namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The share of a fee or pay type that goes to a GL code (CD_GL_CODE_SRVC_TYPE).</summary>
    public class CdGlCodeSrvcTypeDto
    {
        public string SrvcFeeType { get; set; }
        public string GlCd { get; set; }
        public decimal DistPercentage { get; set; }
    }
}
