namespace Utility.Standard.Dto.UIC
{
    /// <summary>A reCAPTCHA check of the token the page's widget posted.</summary>
    public class ReCaptchaRequestDto
    {
        public string ENCODED_RESPONSE { get; set; }
    }
}
