namespace Utility.Standard.Dto.OO
{
    /// <summary>An O/O account (MCS_OD_ACCOUNT).</summary>
    public class ODAccountDto
    {
        public decimal PrepaidThreshold { get; set; }
    }
}
