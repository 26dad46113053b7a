namespace Utility.Standard.Dto.IRP
{
    /// <summary>A fleet of an IRP account (dbo.MCS_FLEET).</summary>
    public class FleetDto
    {
        public int FleetNbr { get; set; }
        public int FltExpYear { get; set; }
        public int FltExpMonth { get; set; }
        public string FltStatus { get; set; }
    }
}
