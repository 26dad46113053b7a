namespace Utility.Standard.Dto.OO
{
    /// <summary>A customer's permit (O/O) account (coo.MCS_OD_ACCOUNT); its number is the customer's CAN.</summary>
    public class ODAccountDto
    {
        public int AccountNbr { get; set; }
        public decimal PrepaidThreshold { get; set; }
    }
}
