namespace ServiceLayer.LetsUsdotService
{
    /// <summary>
    /// The SOAP header with which the LETS USDOT search service signs the caller in.
    /// </summary>
    public class HeaderCredentials
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
