namespace GenUtil.Dto.OO
{
    /// <summary>A permit fee type (coo.CD_PERMIT_FEE_TYPE): its descriptions and GL account.</summary>
    public class CdPermitFeeTypeDto
    {
        public string FeeType { get; set; }
        public string FeeDescE { get; set; }
        public string FeeDescF { get; set; }
        public string GlAcNbr { get; set; }
    }
}
