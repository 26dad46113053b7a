namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit fee type (coo.CD_PERMIT_FEE_TYPE): FeeOperation F fixed or D dynamic, category
    /// FeeCat (code table FEECAT), GL account GlAcNbr.
    /// </summary>
    public class CdPermitFeeTypeDto
    {
        public string FeeType { get; set; }
        public string FeeOperation { get; set; }
        public string FeeCat { get; set; }
        public string FeeDescE { get; set; }
        public string FeeDescF { get; set; }
        public string GlAcNbr { get; set; }
    }
}
