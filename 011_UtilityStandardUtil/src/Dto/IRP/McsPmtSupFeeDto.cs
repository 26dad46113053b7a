namespace Utility.Standard.Dto.IRP
{
    /// <summary>A fee of a permit supplement (dbo.MCS_PMT_SUP_FEE); WaiveF Y when it is waived.</summary>
    public class McsPmtSupFeeDto
    {
        public string SrvcFeeType { get; set; }
        public string WaiveF { get; set; }
    }
}
