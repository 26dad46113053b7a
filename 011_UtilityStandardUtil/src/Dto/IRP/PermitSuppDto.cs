namespace Utility.Standard.Dto.IRP
{
    /// <summary>The fleet supplement a permit was issued in (dbo.MCS_IRP_PERMIT_SUPP).</summary>
    public class PermitSuppDto
    {
        public int SupNo { get; set; }
        public int PermitYr { get; set; }
    }
}
