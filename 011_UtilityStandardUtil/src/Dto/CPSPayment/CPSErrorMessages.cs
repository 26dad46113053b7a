namespace Utility.Standard.Dto.CPSPayment
{
    /// <summary>The errors of a CPS answer.</summary>
    public class CPSErrorMessages
    {
        public string Status { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorString { get; set; }
    }
}
