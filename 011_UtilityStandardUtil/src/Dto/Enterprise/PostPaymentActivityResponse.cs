namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The outcome of a post-payment activity.</summary>
    public class PostPaymentActivityResponse
    {
        public string ErrorMessage { get; set; }
    }
}
