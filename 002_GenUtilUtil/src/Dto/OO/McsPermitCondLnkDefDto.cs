namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A condition linked to a permit type version (coo.MCS_PERMIT_COND_LNK_DEF); a type with any
    /// goes through the permit conditions step.
    /// </summary>
    public class McsPermitCondLnkDefDto
    {
        public string PermitCd { get; set; }
        public int PermitSeqNbr { get; set; }
        public int CondId { get; set; }
    }
}
