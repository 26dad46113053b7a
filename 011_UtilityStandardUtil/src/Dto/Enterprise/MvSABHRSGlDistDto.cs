namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A payment's amount by GL code and fee type (dbo.MV_SABHRS_GL_DIST).</summary>
    public class MvSABHRSGlDistDto
    {
        public string GlCd { get; set; }
        public string SrvcFeeType { get; set; }
        public decimal GlAmt { get; set; }
    }
}
