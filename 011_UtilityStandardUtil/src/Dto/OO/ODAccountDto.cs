namespace Utility.Standard.Dto.OO
{
    /// <summary>A customer's permit (OO) account (coo.MCS_OD_ACCOUNT).</summary>
    public class ODAccountDto
    {
        public int AccountNbr { get; set; }
    }
}
