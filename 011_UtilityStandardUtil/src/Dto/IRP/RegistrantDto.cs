namespace Utility.Standard.Dto.IRP
{
    /// <summary>A vehicle's registrant (MCS_REGISTRANT).</summary>
    public class RegistrantDto
    {
        public decimal GrossWgtQ { get; set; }
        public decimal getGrossWgtQ() => GrossWgtQ;
    }
}
