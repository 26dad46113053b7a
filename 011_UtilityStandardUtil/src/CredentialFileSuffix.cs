namespace Utility.Standard.Util
{
    /// <summary>The file types a carrier may upload.</summary>
    public static class CredentialFileSuffix
    {
        public const string JPG = ".jpg";
        public const string PDF = ".pdf";
        public const string JPEG = ".jpeg";
        public const string GIF = ".gif";
        public const string BMP = ".bmp";
        public const string PNG = ".png";
    }
}
