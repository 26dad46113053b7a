namespace GenUtil.Util.OO
{
    /// <summary>
    /// One property of a permit type's definition (coo.CD_PERMIT_DEFINITION), e.g. property 101,
    /// the permit category (ODOWConstants.PermitCategory).
    /// </summary>
    public partial class CdPermitDefinitionDto
    {
        public string BaseJur { get; set; }
        public string PermitCd { get; set; }
        public int PermitSeqNbr { get; set; }
        public int PropertyId { get; set; }
        public string PropertyValue { get; set; }
    }
}
