namespace Utility.Standard.Util
{
    /// <summary>The addresses of the outside services (section AppSettings).</summary>
    public static class AppSettings
    {
        public static string EndPointAEndpointAddress_WebUserCardPaymentServiceProxy => Constants.Configuration?["AppSettings:EndPointAEndpointAddress_WebUserCardPaymentServiceProxy"];
    }
}
