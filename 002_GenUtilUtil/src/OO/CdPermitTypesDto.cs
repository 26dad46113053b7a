namespace GenUtil.Util.OO
{
    /// <summary>
    /// A permit type (coo.CD_PERMIT_TYPE), one row per version (PermitSeqNbr) of a permit code.
    /// </summary>
    public partial class CdPermitTypesDto
    {
        public string PermitCd { get; set; }
        public int PermitSeqNbr { get; set; }
        public string BaseJur { get; set; }
        public string PermitName { get; set; }
        public string PermitNameFr { get; set; }
    }
}
